/*
 * Decides whether a menu entry points at the given URL, or has a descendant that does, and leaves
 * inactive entries and their whole subtrees out.
 */
using System.Linq;

namespace ME.EShop.DataEx
{
    public static class IMenuLike_Extensions
    {
        /// <summary>
        /// Checks depth-first: this entry first, then each child in turn. An inactive entry returns
        /// false before its children are visited.
        /// </summary>
        public static bool MenuLikeJePodMenu(this IMenuLike menuLike, Url url)
        {
            if (!menuLike.Aktivni) return false;
            if (MenuLikeJeSelected(menuLike, url)) return true;
            return menuLike.MenuLikeKids.Any(a => MenuLikeJePodMenu(a, url));
        }

        public static bool MenuLikeJeSelected(this IMenuLike menuLike, Url url)
        {
            if (!menuLike.Aktivni) return false;
            // The match is by URL ID, so a null URL on either side never matches.
            return (menuLike.IUrlLang != null && url != null && menuLike.IUrlLang.ID == url.ID);
        }
    }
}
