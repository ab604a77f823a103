using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using LannoVik;
using Xunit;

namespace LannoVik.Tests
{
    public class AccountTests
    {
        public AccountTests() { TestEnv.Init(); }

        [Fact]
        public void UnbindingRecords_AskTheVendor_AndItsRefusalLeavesTheListEmpty()
        {
            var main = new Form1();
            main.Show();
            int before = TestEnv.Vendor.Requests.Count;
            main.btn_Jiebang.PerformClick();
            var fm = Application.OpenForms.OfType<Mogujie.Fm_Jiebang>().Last();
            Assert.True(TestEnv.Pump(() => TestEnv.Vendor.Requests.Skip(before).Any(r => r.Contains("removelist.php"))));
            TestEnv.Pump(() => false, 300);
            Assert.Contains("usertoken=" + GlobalParams.usertoken + "&medalid=10001&submit=1", TestEnv.Vendor.Requests.Skip(before).First());
            Assert.Empty(TestEnv.Find<ListView>(fm, "lv_jiebangShow").Items);
            fm.Dispose(); main.Dispose();
        }

        [Fact]
        public void PhoneVerification_SendsACode_ChecksIt_AndShowsTheVendorsRefusal()
        {
            string outbox = Path.Combine(Directory.GetCurrentDirectory(), "sms_outbox.txt");
            File.Delete(outbox);
            var main = new Form1();
            main.Show();
            main.btn_Sms.PerformClick();
            var fm = Application.OpenForms.OfType<Mogujie.Sms_fm>().Last();
            Button send = TestEnv.Find<Button>(fm, "btn_send"), submit = TestEnv.Find<Button>(fm, "btn_tijiao");
            Assert.Contains(TestEnv.CloseDialogs(() => send.PerformClick()), t => t.Contains("手机号不能为空"));
            Assert.False(File.Exists(outbox));

            TestEnv.Find<TextBox>(fm, "txt_phoneno").Text = "13800138000";
            int before = TestEnv.Vendor.Requests.Count;
            Assert.Empty(TestEnv.CloseDialogs(() => send.PerformClick()));
            string line = File.ReadAllLines(outbox).Single();
            Assert.Contains("13800138000", line);
            string code = Regex.Match(line, "\"code\":\"(\\d{6})\"").Groups[1].Value;
            Assert.Contains(TestEnv.Vendor.Requests.Skip(before), r => r.Contains("getcode.php") && r.Contains("mobile=13800138000&code=" + code));
            Assert.True(TestEnv.Pump(() => send.Text.StartsWith("请等待") && !send.Enabled, 3000));

            TestEnv.Find<TextBox>(fm, "txt_qqno").Text = "100000002";
            TestEnv.Find<TextBox>(fm, "txt_message_duanxin").Text = code == "111111" ? "222222" : "111111";
            Assert.Contains(TestEnv.CloseDialogs(() => submit.PerformClick()), t => t.Contains("验证码验证失败"));
            TestEnv.Find<TextBox>(fm, "txt_message_duanxin").Text = code;
            Assert.Contains(TestEnv.CloseDialogs(() => submit.PerformClick()), t => t.Contains("授权服务器拒绝"));
            Assert.Contains(TestEnv.Vendor.Requests, r => r.Contains("binding.php") && r.Contains("mobile=13800138000&qq=100000002"));
            fm.Dispose(); main.Dispose();
        }
    }
}
