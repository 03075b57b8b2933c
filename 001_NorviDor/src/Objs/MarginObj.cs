/*
 * Holds a top and a left margin as decimals; the constructor sets both, and they can be changed
 * afterwards through Top and Left with no range or unit checks.
 */
namespace NorviDor.Objs
{
    using NHibernate;
    using Castle.ActiveRecord;

    /// <summary>
    /// Foil Layout Margins class object
    /// </summary>
    public class MarginObj
    {
        /// <summary>
        /// new
        /// </summary>
        /// <param name="top"></param>
        /// <param name="left"></param>
        public MarginObj(decimal top, decimal left)
        {
            // The constructor takes top before left, the reverse of the order in which the
            // properties are declared.
            this._top = top;
            this._left = left;
        }

        #region Fields
        private decimal _top;
        private decimal _left;
        #endregion

        #region Proprties
        public decimal Left
        {
            get
            {
                return _left;
            }
            set
            {
                _left = value;
            }
        }

        public decimal Top
        {
            get
            {
                return _top;
            }
            set
            {
                _top = value;
            }
        }
        #endregion
    }
}
