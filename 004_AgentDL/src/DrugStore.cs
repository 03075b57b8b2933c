/*
 * Partial drug store whose constructor only opens the base connection.
 */
using Agent.Models;

namespace Agent.DL
{
    public partial class DrugStore : ObjectStore
    {
        public DrugStore(string connectionString) : base(connectionString)
        {

        }
    }
}
