/*
 * Declares an empty facility class whose only member is a class logger.
 */
using NLog;

namespace NorviDor.Objs
{
    public class FacilityObj
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        public FacilityObj()
        {
        }
    }
}
