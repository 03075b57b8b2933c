namespace NorviDor.Forms
{
    /// <summary>
    /// Imports from a PersoPak database, which has the Webster layout, so the import is
    /// fmImportFromWebster's (WebsterObj.ImportData).
    /// </summary>
    public class fmImportFromPersopak : fmImportFromWebster
    {
        public fmImportFromPersopak()
        {
            this.Name = "fmImportFromPersopak";
            this.Text = "Import Data From PersoPak";
        }
    }
}
