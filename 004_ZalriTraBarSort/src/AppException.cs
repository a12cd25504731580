/*
 * Exception type for application errors, optionally wrapping an inner exception.
 */
using System;

namespace ZalriTra.BarSort {
	public class AppException : Exception {
		
		public AppException( string message ) : base( message ) {}
		public AppException( string message, Exception inner ) : base( message, inner ) {}
		
	}
}
