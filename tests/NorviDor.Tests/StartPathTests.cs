using System.IO;
using System.Windows.Forms;
using NorviDor.Models;
using Xunit;

namespace NorviDor.Tests
{
    /// <summary>
    /// The start: with the unconfigured template as its config the program cannot open a database,
    /// so fmPPP opens the setup wizard; once the wizard's UpdateDbConfig has written the config the
    /// database opens with the schema and its seeded user.
    /// </summary>
    public class StartPathTests : IClassFixture<TestDatabase>
    {
        private readonly TestDatabase db;

        public StartPathTests(TestDatabase db)
        {
            this.db = db;
        }

        [Fact]
        public void UnconfiguredStartFailsAndTheWizardsConfigOpensTheDatabase()
        {
            string config = Path.Combine(Application.StartupPath, "dbconfig.xml");
            string configured = File.ReadAllText(config);
            File.Copy(Path.Combine(Application.StartupPath, "dbconfig-template.xml"), config, true);
            Assert.False(Utils.InitDatabase(true));

            File.WriteAllText(config, configured);
            Assert.True(Utils.InitDatabase(true));
            Assert.Equal("admin", User.FindByUserName("admin").UserPassword);
        }

        [Fact]
        public void AStartEndedInTheMainWindowsLoadEndsCleanly()
        {
            // As after the wizard's Final Step: the main window closes itself while it loads.
            Castle.ActiveRecord.ActiveRecordStarter.ResetInitializationFlag();
            fmPPP.isForcedShutdown = true;
            try
            {
                Application.Run(new fmPPP());
            }
            finally
            {
                fmPPP.isForcedShutdown = false;
            }
        }
    }
}
