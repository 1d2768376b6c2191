/*
 * Binds the Room_Class table to M_Room_Class through B_Room_Table's generic CRUD.
 */
namespace EvreTix.BLL
{
    /// <summary>物品分类</summary>
    public class B_Room_Class : B_Room_Table<EvreTix.Model.M_Room_Class>
    {
        public B_Room_Class() : base("Room_Class") { }
    }
}
