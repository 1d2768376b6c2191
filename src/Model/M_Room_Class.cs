/*
 * Row of Room_Class; classname starts empty rather than null.
 */
namespace EvreTix.Model
{
    /// <summary>物品分类</summary>
    public class M_Room_Class
    {
        public int id { get; set; }
        public string classname { get; set; } = "";
        public int classnum { get; set; }
    }
}
