namespace NorviDor.Objs
{
    using NHibernate;
    using Castle.ActiveRecord;

    /// <summary>
    /// Foil Layout file class object
    /// </summary>
    public class LayoutFileObj
    {
        /// <summary>
        /// file
        /// </summary>
        public const string FOIL_PPAK = "foil_ppak.xml";
        /// <summary>
        /// file
        /// </summary>
        public const string FOIL_RPAK = "foil_rpak.xml";
        /// <summary>
        /// file
        /// </summary>
        public const string FRONTLABEL = "frontlabel.xml";
        /// <summary>
        /// file
        /// </summary>
        public const string FRONTLABEL_PRN = "frontlabel_prn.xml";
        /// <summary>
        /// file
        /// </summary>
        public const string DIVIDERLABEL = "dividerlabel.xml";
        /// <summary>
        /// file
        /// </summary>
        public const string SIGNINGSHEET = "signingsheet.xml";
    }
}
