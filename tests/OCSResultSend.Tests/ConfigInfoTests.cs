/*
 * Checks that saveSettings and LoadSettings round-trip both fields, zeroing them in between so
 * only a reload can bring back 60000 and 7.
 */
using Xunit;

namespace OCSResultSend.Tests
{
    public class ConfigInfoTests
    {
        [Fact]
        public void SavedSettingsLoadBack()
        {
            ConfigInfo._Timer = 60000;
            ConfigInfo._backupDeleteIntevar = 7;
            ConfigInfo.saveSettings();

            ConfigInfo._Timer = 0;
            ConfigInfo._backupDeleteIntevar = 0;
            ConfigInfo.LoadSettings();

            Assert.Equal(60000, ConfigInfo._Timer);
            Assert.Equal(7, ConfigInfo._backupDeleteIntevar);
        }
    }
}
