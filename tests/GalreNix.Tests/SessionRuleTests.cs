/*
 * Checks that EncryptGivenString changes the password and hands back its key through the ref
 * argument, and that DeryptGivenString restores the password with that key only.
 */
using Xunit;

namespace GalreNix.Tests
{
    public class SessionRuleTests
    {
        [Fact]
        public void StoredPasswordReadsBackOnlyWithItsOwnKey()
        {
            string sAux = "";
            string sStored = Radius360XGlobal.EncryptGivenString("rep1pass", ref sAux);

            Assert.NotEqual("rep1pass", sStored);
            Assert.Equal("rep1pass", Radius360XGlobal.DeryptGivenString(sStored, sAux));
            Assert.NotEqual("rep1pass", Radius360XGlobal.DeryptGivenString(sStored, "another key"));
        }
    }
}
