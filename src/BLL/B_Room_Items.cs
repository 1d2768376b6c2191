/*
 * Binds the Room_Items table to M_Room_Items through B_Room_Table's generic CRUD.
 */
namespace EvreTix.BLL
{
    /// <summary>物品</summary>
    public class B_Room_Items : B_Room_Table<EvreTix.Model.M_Room_Items>
    {
        public B_Room_Items() : base("Room_Items") { }
    }
}
