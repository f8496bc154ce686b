// Stand-in for the SMS gateway client (SmsDll): checks the request as a gateway does, records each accepted message in Sms/sent.log and answers in the gateway's XML (<root return="0"/> = sent).
using System.Security;
using System.Text.RegularExpressions;

namespace SmsDll
{
    public static class SMSClass
    {
        public static string DoSendMsg(string id, string psw, string tel, string text, string extra)
        {
            string ret, info;
            if (string.IsNullOrEmpty(id) || string.IsNullOrEmpty(psw)) { ret = "-1"; info = "帐号或密码错误"; }
            else if (tel == null || !Regex.IsMatch(tel, "^1[0-9]{10}$")) { ret = "-2"; info = "手机号码不正确"; }
            else if (string.IsNullOrEmpty(text)) { ret = "-3"; info = "短信内容为空"; }
            else
            {
                Outside.Log.Append("Sms", "sent.log", id + "\t" + tel + "\t" + text.Replace("\r", " ").Replace("\n", " ") + "\t" + extra);
                ret = "0"; info = "发送成功";
            }
            return "<root return=\"" + ret + "\" info=\"" + SecurityElement.Escape(info) + "\"/>";
        }
    }
}
