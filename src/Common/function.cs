/*
 * Shows a message in a browser alert, steps back one page, and ends the response so nothing else
 * renders.
 */
using System.Web;

namespace EvreTix.Common
{
    public static partial class function
    {
        /// <summary>显示错误信息并结束响应</summary>
        public static void WriteErrMsg(string msg)
        {
            HttpResponse response = HttpContext.Current.Response;
            response.Write("<script>alert('" + msg + "');history.back();</script>" + msg);
            response.End();
        }
    }
}
