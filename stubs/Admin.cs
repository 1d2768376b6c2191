// Stand-in: the site's admin access rules and admin sign-in are not part of the Room module.
// This file only lets the request through; the real checks belong to the rest of the site.
namespace EvreTix.Common
{
    public static partial class function
    {
        public static void AccessRulo() { }
    }
}

namespace EvreTix.BLL
{
    public class B_Admin
    {
        public void CheckIsLogin() { }
    }
}
