using Xunit;

namespace GalreNix.Tests
{
    public class SessionRuleTests
    {
        [Fact]
        public void ServerIsReachedOverHttpOnlyWhenItsNameSaysLocalhost()
        {
            string sSaved = Radius360XGlobal.SERVER_NAME;
            try
            {
                Radius360XGlobal.SERVER_NAME = "localhost:5000";
                Assert.Equal("http://localhost:5000", Radius360XGlobal.GetServerAddress());
                Radius360XGlobal.SERVER_NAME = "127.0.0.1:5000";
                Assert.Equal("https://127.0.0.1:5000", Radius360XGlobal.GetServerAddress());
            }
            finally
            {
                Radius360XGlobal.SERVER_NAME = sSaved;
            }
        }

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
