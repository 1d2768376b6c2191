/*
 * Row of Room_Items; B_Room_Table turns every property except id into a column and parameter. The
 * string fields start empty, so a NULL column leaves them blank rather than null.
 */
namespace EvreTix.Model
{
    /// <summary>物品</summary>
    public class M_Room_Items
    {
        public int id { get; set; }
        public string OrnamentName { get; set; } = "";
        public string OrnamentSrc { get; set; } = "";
        public string ItemInfo { get; set; } = "";
        public int ObjectClass { get; set; }
        public int Price { get; set; }
        public int Rank { get; set; }
        public int Point { get; set; }
        public int OrderID { get; set; }
        public int Shelves { get; set; }
        public int Validity { get; set; }
    }
}
