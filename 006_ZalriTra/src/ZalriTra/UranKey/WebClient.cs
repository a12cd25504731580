/*
 * Subclass of System.Net.WebClient that gives every request it creates a shared 10,000 ms timeout.
 */
using System;
using System.Net;

namespace ZalriTra.UranKey
{
    class WebClient : System.Net.WebClient
    {
        static int timeout = 10000;

        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest request = base.GetWebRequest(address);
            request.Timeout = timeout;
            return request;
        }
    }
}
