/*
 * Holds one alternative resource together with its priority and two decimal ratios, which are
 * fixed once constructed. ToString joins the resource, priority, quantity ratio and duration ratio
 * with colons.
 */
using ZalriTra.Kamui.Sayaka.Models;

namespace ZalriTra.Kamui.Valvalia
{
    public class ValvaliaAlternativeResource : IAlternativeResource
    {
        public IResource Resource { get; }
        public int Priority { get; }
        public decimal QtyRatio { get; }
        public decimal DurationRatio { get; }
        /// <summary>
        /// Both ratios default to 1 when the caller leaves them out.
        /// </summary>
        public ValvaliaAlternativeResource(
            IResource resource,
            int priority,
            decimal qtyRatio = 1,
            decimal durationRatio = 1)
        {
            this.Resource = resource;
            this.Priority = priority;
            this.QtyRatio = qtyRatio;
            this.DurationRatio = durationRatio;
        }

        public override string ToString()
        {
            return this.Resource + ":" + this.Priority + ":" + this.QtyRatio + ":" + this.DurationRatio;
        }
    }
}
