/*
 * Checks that AESEncryptHelper round-trips a JSON pharmacy list: the encrypted text no longer
 * shows the pharmacy name and decrypts to the identical string.
 */
using Common;
using Xunit;

namespace NorviDor.Tests
{
    public class CommonTests
    {
        [Fact]
        public void EncryptedPharmacyTextReadsBack()
        {
            string json = "{\"Pharmacies\":[{\"Name\":\"Main St\"}]}";
            string hidden = AESEncryptHelper.EncryptString(json);
            Assert.DoesNotContain("Main St", hidden);
            Assert.Equal(json, AESEncryptHelper.DecryptString(hidden));
        }
    }
}
