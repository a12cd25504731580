namespace CopyHierarchy.Document.Data
{
    /// <summary>
    /// The progress values of a grid row, taken from its bar: duration, percent complete,
    /// remaining and elapsed duration (minutes) and quantity.
    /// </summary>
    public abstract class ProgressItem
    {
        protected int? du;
        protected int? pc;
        protected int? rdu;
        protected int? cdu;
        protected double? qty;

        public int? DU
        {
            get { return du; }
            set { du = value; }
        }

        public int? PC
        {
            get { return pc; }
            set { pc = value; }
        }

        public int? RDU
        {
            get { return rdu; }
            set { rdu = value; }
        }

        public double? QTY
        {
            get { return qty; }
            set { qty = value; }
        }
    }
}
