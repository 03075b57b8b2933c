namespace NorviDor.Objs
{
    /// <summary>
    /// The licence state fmPPP.RegisterChecking reads. This build has no licence server and makes
    /// no key, so it answers as a server that always refuses: the copy is not tampered with, but it
    /// is not registered, not a trial, expired and has no days left. fmPPP then tells the user the
    /// copy is not licensed to this PC and closes. Nothing sets these values.
    /// </summary>
    public class RegisterObj
    {
        public RegisterObj(string exePath, bool forBelveNix)
        {
        }

        public bool IsTampered
        {
            get { return false; }
        }

        public bool IsRegistered
        {
            get { return false; }
        }

        public bool IsExpired
        {
            get { return true; }
        }

        public bool IsTrial
        {
            get { return false; }
        }

        public int DaysLeft
        {
            get { return 0; }
        }
    }
}
