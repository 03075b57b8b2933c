/*
 * Checks how RepeatManager counts and chooses repeat scripts, using a manager with a null argument
 * that is filled directly with Repeat records. Script builds a repeat dated a given number of
 * months before today, with its maximum dispenses, dispenses done and status. The number passed to
 * each call is the expiry in months.
 */
using System;
using FredServices.Manager;
using FredServices.Models;
using Xunit;

namespace NorviDor.Tests
{
    public class FredServicesTests
    {
        private static Repeat Script(int no, int monthsAgo, int max, int done, string status = "A")
        {
            return new Repeat { ScriptNumber = no, DateScripted = DateTime.Now.Date.AddMonths(-monthsAgo), MaxDispense = max, RepeatCounter = done, ScriptStatus = status, DrugName = "Drug" + no, AltName = "ALT", DrugCode = "C" + no };
        }

        [Fact]
        public void RepeatsLeftCountOnlyScriptsThatHaveNotExpired()
        {
            var manager = new RepeatManager(null);
            manager.Repeats.Add(Script(1, 14, 6, 1));      // expired after 12 months
            manager.Repeats.Add(Script(2, 2, 6, 5));       // one left
            manager.Repeats.Add(Script(3, 1, 4, 1, "D"));  // deferred: one less
            // Worked example: script 1 is past 12 months, script 2 has 6-5=1 left, and script 3
            // has 4-1=3, less one for status D, so 2; 1+2=3.
            Assert.Equal(3, manager.RepeatsLeft(12));
            // Script 1 has expired, so the oldest is script 2, dated two months back against
            // script 3's one.
            Assert.Equal(2, manager.OldestRepeat(12).ScriptNumber);
            // The name is built from the lowercased AltName, the DrugName and the DrugCode in
            // brackets.
            Assert.Equal("alt - Drug2 (C2)", manager.cuiDrugName(12));
            Assert.True(manager.IsRepeatScript(12));
            Assert.False(manager.IsAllScriptsExpired(12));
            // With a limit of 0 months, every script counts as expired.
            Assert.True(manager.IsAllScriptsExpired(0));
        }

        [Fact]
        public void NoScriptWithRepeatsGivesABlankRepeat()
        {
            var manager = new RepeatManager(null);
            // An empty list does not count as all expired.
            Assert.False(manager.IsAllScriptsExpired(12));
            // Status O with all of its one dispense used leaves no repeat, yet the test expects it
            // to count as owing.
            manager.Repeats.Add(Script(4, 1, 1, 1, "O"));
            Assert.False(manager.OldestRepeat(12).IsValid);
            Assert.Equal("", manager.cuiDrugName(12));
            Assert.True(manager.IsAnyScriptOwing(12));
        }
    }
}
