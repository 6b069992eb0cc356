/*
 * Starts the main window under different settings and checks what startup leaves behind: the
 * status-bar text, the message boxes that Main collected, whether the window stays visible, and
 * which timers run.
 */
using System.Windows.Forms;
using Xunit;

namespace RalbeTro.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartSyncsPlatformTimeAndStartsTheTimersAsSet()
        {
            Station.Reset();
            Station.Lines();
            using (Main main = new Main())
            {
                Assert.StartsWith("同步平台时间成功", main.Status);
                Assert.EndsWith("，检测数据自动上传已开启！", main.Status);
                Assert.True(main.Get<Timer>("timerGetWaitCarList").Enabled);
                Assert.True(main.Get<Timer>("timerUpdateTestData").Enabled);
                Assert.True(main.Get<Timer>("timerUpdateZjBdData").Enabled);
                // Reset sets Soft.UpdateGetWaitListTime=1, which the timer is expected to show as
                // 1000.
                Assert.Equal(1000, main.Get<Timer>("timerGetWaitCarList").Interval);
                Assert.False(main.Get<Button>("button_UpdateByMan").Visible);
                string time = main.Get<ToolStripStatusLabel>("tssl_time").Text;
                // While the loop is pumped, tssl_time must change within 5 seconds, so the clock
                // display is running.
                Assert.True(main.Until(() => main.Get<ToolStripStatusLabel>("tssl_time").Text != time, 5));
            }
        }

        [Fact]
        public void WrongPasswordIsRefusedAndTheWindowCloses()
        {
            Station.Reset();
            Station.Lines();
            // Main clicks Login on the first login form and Cancel on any later one, so a refused
            // login ends the start.
            using (Main main = new Main("admin", "wrong"))
            {
                Assert.Contains("用户名或密码错误！", main.Messages);
                Assert.False(main.Form.Visible);
                Assert.False(main.Get<Timer>("timerUpdateTestData").Enabled);
            }
        }

        [Fact]
        public void ManualUploadSettingLeavesUploadTimersOff()
        {
            // UpdateStyle=0 selects manual upload, which shows the manual button instead of
            // starting the upload timers.
            Station.Reset("Soft.UpdateStyle=0", "Soft.UpdateFailSovle=1");
            Station.Lines();
            using (Main main = new Main())
            {
                Assert.EndsWith("，检测数据设置为手动上传", main.Status);
                Assert.False(main.Get<Timer>("timerUpdateTestData").Enabled);
                Assert.False(main.Get<Timer>("timerUpdateZjBdData").Enabled);
                Assert.True(main.Get<Button>("button_UpdateByMan").Visible);
            }
        }

        [Fact]
        public void StartStopsWhenSettingsOrPlatformTimeFail()
        {
            // With Interface.Jkxlh changed, fetching the platform time fails, and timerJSQ also
            // stays off.
            Station.Reset("Interface.Jkxlh=K0000000000");
            Station.Lines();
            using (Main main = new Main())
            {
                Assert.Contains("获取平台时间失败！", main.Messages);
                Assert.False(main.Get<Timer>("timerUpdateTestData").Enabled);
                Assert.False(main.Get<Timer>("timerJSQ").Enabled);
            }

            // A new start with no settings file: nothing is loaded, so no user can log in.
            System.IO.File.Delete(FileOpreate.ConfigFile);
            // FileOpreate.UserName is reset as well, because it outlives the previous window.
            FileOpreate.UserName = "";
            using (Main main = new Main())
            {
                // The four load failures arrive together as the first message box.
                Assert.Equal("获取数据库配置信息失败！\r\n获取联网配置信息失败！\r\n获取软件配置信息失败！\r\n登录初始化失败！", main.Messages[0]);
                Assert.Contains("用户名或密码错误！", main.Messages);
                Assert.False(main.Form.Visible);
            }
        }

        [Fact]
        public void WithoutLinesNothingStarts()
        {
            // Without Station.Lines, the line configuration is empty.
            Station.Reset();
            using (Main main = new Main())
            {
                Assert.Contains("获取检测线配置信息失败，请检测设置后重试！", main.Messages);
                Assert.False(main.Get<Timer>("timerUpdateTestData").Enabled);
            }
        }
    }
}
