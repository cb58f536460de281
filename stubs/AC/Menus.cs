// Stand-in for Adventure Creator's menus: menus with named elements that turn on and off. A click on
// an element of a menu that is on goes to controllerMenu.accessMenuSettings, as the game's menus
// are wired.
using System.Collections.Generic;
using System.Linq;

namespace AC
{
    public class MenuElement
    {
        public string title;
    }

    public class MenuButton : MenuElement { }

    public class MenuLabel : MenuElement { }

    public class Menu
    {
        public string title;
        public List<MenuElement> elements = new List<MenuElement>();
        private bool isOn;

        public void TurnOn(bool doFade) { isOn = true; }
        public void TurnOff(bool doFade) { isOn = false; }
        public bool IsOn() { return isOn; }

        public MenuElement GetElementWithName(string menuElementName)
        {
            return elements.FirstOrDefault(e => e.title == menuElementName);
        }
    }

    public static class PlayerMenus
    {
        public static readonly List<Menu> menus = new List<Menu>();

        public static Menu GetMenuWithName(string menuName)
        {
            return menus.FirstOrDefault(m => m.title == menuName);
        }

        /// <summary>The player clicks an element; returns false when the menu is off or lacks it.</summary>
        public static bool ClickElement(string menuName, string elementName)
        {
            Menu menu = GetMenuWithName(menuName);
            MenuElement element = menu == null ? null : menu.GetElementWithName(elementName);
            if (element == null || !menu.IsOn()) return false;
            controllerMenu.accessMenuSettings(menu, element, 0);
            return true;
        }
    }
}
