using System;
using SRS_Reporting_Services_Server.Encryption;
using Xunit;

namespace SRS_Reporting_Services_Server.Tests
{
    public class EncryptionTests
    {
        // The schedule start passes an encrypted "XSCHXWZY;..." string; Program tells it from a file path by whether it decrypts.
        [Fact]
        public void ScheduleArgumentRoundTripsAndPlainPathDoesNotDecrypt()
        {
            string cipher = new BELMEVELEncryption().EncryptXMLString("XSCHXWZY; SRS12; ADMIN");
            Assert.NotEqual("XSCHXWZY; SRS12; ADMIN", cipher);
            Assert.Equal("XSCHXWZY; SRS12; ADMIN", new BELMEVELEncryption().DecryptString(cipher));
            Assert.ThrowsAny<Exception>(() => new BELMEVELEncryption().DecryptString("/tmp/input.xml"));
        }
    }
}
