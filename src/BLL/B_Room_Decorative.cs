/*
 * Reads every row of Room_Decorative as a DataTable; the class has no method that writes to the
 * table.
 */
using System.Data;
using EvreTix.Common;

namespace EvreTix.BLL
{
    /// <summary>会员在小屋里摆放的装饰（由会员端写入，这里只列出）</summary>
    public class B_Room_Decorative
    {
        public DataTable Select_All()
        {
            return SqlHelper.Query("SELECT * FROM Room_Decorative");
        }
    }
}
