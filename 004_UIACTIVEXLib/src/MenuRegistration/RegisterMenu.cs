/*
 * Reads menu definitions from an XML document and stores them as persisted COM menu objects.
 * Register walks the top-level Menus element. For each popup entry it asks a persistent-set
 * factory for a PopUpMenu with the same menu-type key and creates and saves one if none is found.
 * WriteSubMenu then matches each child element against the parent's collection by command ID or
 * menu type. It creates the object, or replaces it when its class differs from the requested
 * ProgID, then sets its properties, saves it and recurses into nested Menus elements. A one-second
 * pause follows each child that is written.
 */
using COMPOSITEINTRFLib;
using System;
using System.Collections.Generic;
using System.Configuration.Install;
using System.Linq;
using UIACTIVEXLib;
using PRESISTENTCOMLib;
using System.Xml;

namespace MenuRegistration
{
    public class RegisterMenu
    {
        /// <summary>
        /// A top-level popup that already exists keeps its stored properties, but its submenus are
        /// still written.
        /// </summary>
        public void Register(XmlDocument menuXml)
        {
            //取得菜单
            var menus = menuXml.DocumentElement.SelectSingleNode("Menus") as XmlElement;
            // This needs a Menus element directly under the root. The foreach casts each child
            // node, so every child must be an XmlElement.
            foreach (XmlElement popMenu in menus.ChildNodes)
            {
                if (popMenu.GetAttribute("MenuTypeProgID") == "UIActivex.PopUpMenu")//菜单
                {
                    //菜单类型
                    var menuType = popMenu.GetAttribute("MenuID");
                    //菜单类型不存在去掉
                    if (string.IsNullOrEmpty(popMenu.GetAttribute("MenuID")))
                    {
                        //菜单类型 通过ProgID获得
                        try
                        {
                            // With no MenuID, the key comes from the CLSID of the MenuIDFromType
                            // ProgID. An unknown ProgID gives a null Type, and the exception from
                            // reading its GUID lands in the catch.
                            Type mType = Type.GetTypeFromProgID(popMenu.GetAttribute("MenuIDFromType"));
                            menuType = mType.GUID.ToString();
                        }
                        catch (Exception)
                        {
                            // The whole popup, including its nested Menus children, is skipped.
                            continue;
                        }
                    }
                    // Top-level keys lose their braces and hyphens but keep their case, leaving
                    // only the hex digits.
                    menuType = menuType.Replace("{", "").Replace("}", "").Replace("-", "");

                    //菜单实现工场
                    var factory = (PopUpMenuFactory)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("85A03A9C-1B61-11D4-A489-0000E847A92C"))) as IPersistentSet;
                    //查询菜单类型
                    var pMenu = (factory.StrSeek(string.Format("WHERE MenuType = '{0}'", menuType.Replace("'", "''"))).Item(1)) as PopUpMenu;
                    // pMenu is null when the first item of the StrSeek result is not a PopUpMenu.
                    // In that case a new popup is created, given this key and saved. The query
                    // doubles any single quote in the key.
                    if (pMenu == null)
                    {
                        //新建pop菜单
                        pMenu = (PopUpMenu)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("5794D93F-DA01-4F6A-8162-A5D0BB98510F")));

                        (pMenu as IPopUpMenu).MenuType = menuType;

                        //菜关联模块
                        if (!string.IsNullOrEmpty(popMenu.GetAttribute("ModuleID")))
                        {
                            (pMenu as IPopUpMenu).ModuleID = Type.GetTypeFromProgID(popMenu.GetAttribute("ModuleID")).GUID;
                        }
                        else
                        {
                            (pMenu as IPopUpMenu).ModuleID = new Guid("C420B462-A41B-4040-97BB-11C1DAD1635E");
                        }

                        (pMenu as ISharePersistObj).Name = popMenu.GetAttribute("Name");
                        //设置菜单位置
                        if (string.IsNullOrEmpty(popMenu.GetAttribute("MenuPosition")) == false)
                        {
                            // An unparsable MenuPosition leaves position at 0. An absent one
                            // leaves the property untouched.
                            int position = 0;
                            int.TryParse(popMenu.GetAttribute("MenuPosition"), out position);
                            (pMenu as IPopUpMenu).MenuPosition = position;
                        }
                        (pMenu as ISharePersistObj).Update();
                    }

                    // Nested entries sit in a Menus element inside the popup element.
                    var subMenus = popMenu.SelectSingleNode("Menus") as XmlElement;
                    if (subMenus != null)
                    {
                        foreach (XmlElement subMenu in subMenus.ChildNodes)
                        {
                            WriteSubMenu(pMenu, subMenu);
                            // Each child write is followed by a one-second pause, so a popup with
                            // ten children takes at least ten seconds.
                            System.Threading.Thread.Sleep(1000);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This finds or creates the child of menu that matches the element's key, forcing it to
        /// the class named by MenuTypeProgID. It then writes that child's properties and saves it.
        /// For popups it recurses into nested Menus elements.
        /// </summary>
        private void WriteSubMenu(PopUpMenu menu, XmlElement subMenuElement)
        {
            //菜单类型 GUID，菜单类型 通过ProgID获得
            var menutype = subMenuElement.GetAttribute("MenuID");
            if (string.IsNullOrEmpty(subMenuElement.GetAttribute("MenuID")))
            {
                try
                {
                    // An unknown MenuIDFromType ProgID makes mType null. The exception is caught,
                    // and this entry and its nested children are skipped.
                    Type mType = Type.GetTypeFromProgID(subMenuElement.GetAttribute("MenuIDFromType"));
                    menutype = mType.GUID.ToString();
                }
                catch (Exception)
                {
                    return;
                }
            }
            // Braces are dropped and the key is lowercased, but hyphens stay. It can then match
            // lowercased Guid.ToString() output and be parsed by new Guid further down. Nested
            // popups therefore store the hyphenated form, unlike top-level popups in Register.
            menutype = menutype.Replace("{", "").Replace("}", "").ToLower();

            //菜单集
            IPsetItemCol col = menu.GetCollection();

            //命令菜单对象
            IComponent submenu = null;
            //菜单是否已经存在
            for (int i = 0; i != col.Count(); i++)
            {
                // The collection is indexed from 1, so i runs from 0 to Count-1 and reads
                // Item(i+1).
                submenu = col.Item(i + 1) as IComponent;
                if (submenu is IMenuCommand)
                {
                    if ((submenu as IMenuCommand).CommandID.ToString().ToLower() == menutype.ToLower())
                    {
                        break;
                    }
                }

                // Commands match on CommandID and popups on MenuType. A match leaves submenu set
                // and ends the loop.
                if (submenu is IPopUpMenu)
                {
                    if ((submenu as IPopUpMenu).MenuType.ToString().ToLower() == menutype.ToLower())
                    {
                        break;
                    }
                }

                // Cleared so that a loop which finds no match ends with null rather than the last
                // item.
                submenu = null;
            }
            //创建菜单
            if (submenu == null)
            {
                // A missing child is created from MenuTypeProgID and attached to the parent before
                // any property is set.
                submenu = Activator.CreateInstance(Type.GetTypeFromProgID(subMenuElement.GetAttribute("MenuTypeProgID"))) as IComponent;
                menu.Add(submenu);
            }
            //菜单GUID
            var menuDesignType = GetMenuClassGuid(submenu);

            // If the existing object's class differs from the class of the ProgID now requested,
            // it is detached and deleted with IgnoreRefIntgr set to 1. A fresh instance is then
            // added in its place. Objects whose class GetMenuClassGuid does not recognise give
            // Guid.Empty and are kept.
            if (menuDesignType != Guid.Empty && menuDesignType != Type.GetTypeFromProgID(subMenuElement.GetAttribute("MenuTypeProgID")).GUID)
            {
                menu.Remove(submenu);
                (submenu as ISharePersistObj).Delete(1);

                submenu = Activator.CreateInstance(Type.GetTypeFromProgID(subMenuElement.GetAttribute("MenuTypeProgID"))) as IComponent;
                menu.Add(submenu);
            }

            //如果是菜单
            if (submenu is IPopUpMenu)
            {
                //菜单位置
                int position = 0;
                // Unlike top-level popups, an absent or unparsable MenuPosition or ResourceID here
                // is written as 0.
                int.TryParse(subMenuElement.GetAttribute("MenuPosition"), out position);
                (submenu as IPopUpMenu).MenuPosition = position;

                (submenu as ISharePersistObj).Name = subMenuElement.GetAttribute("Name");
                int resourceID = 0;
                int.TryParse(subMenuElement.GetAttribute("ResourceID"), out resourceID);
                (submenu as IPopUpMenu).ResourceID = resourceID;
                //菜关联模块
                if (!string.IsNullOrEmpty(subMenuElement.GetAttribute("ModuleID")))
                {
                    (submenu as IPopUpMenu).ModuleID = Type.GetTypeFromProgID(subMenuElement.GetAttribute("ModuleID")).GUID;
                }

                (submenu as IPopUpMenu).MenuType = menutype;
                (submenu as ISharePersistObj).Update();
                //取得菜单
                var subMenus = subMenuElement.SelectSingleNode("Menus") as XmlElement;
                // Nested popups are written depth-first through this same method, with the same
                // one-second pause after each child.
                if (subMenus != null)
                {
                    foreach (XmlElement submenu2 in subMenus.ChildNodes)
                    {
                        WriteSubMenu(submenu as PopUpMenu, submenu2);
                        System.Threading.Thread.Sleep(1000);
                    }
                }
            }
            //命令菜单
            if (submenu is IMenuCommand)
            {
                //菜单位置
                int position = 0;
                int.TryParse(subMenuElement.GetAttribute("MenuPosition"), out position);
                (submenu as IMenuCommand).MenuPosition = position;
                (submenu as ISharePersistObj).Name = subMenuElement.GetAttribute("Name");
                int resourceID = 0;
                int.TryParse(subMenuElement.GetAttribute("ResourceID"), out resourceID);
                (submenu as IMenuCommand).ResourceID = resourceID;
                int cType = 0;
                int.TryParse(subMenuElement.GetAttribute("CommandType"), out cType);
                // CommandType 5 (CommandID.Separator) replaces the name with a single space, and
                // the type is still stored as 5. The key is then parsed into CommandID, which
                // throws FormatException if it is not a GUID.
                if (cType == (int)CommandID.Separator)
                {
                    (submenu as ISharePersistObj).Name = " ";
                }
                (submenu as IMenuCommand).CommandType = cType;
                (submenu as IMenuCommand).CommandID = new Guid(menutype);
                // The view GUID is set only when MenuViewGuid is present.
                if (submenu is IMenuCommandView && string.IsNullOrEmpty(subMenuElement.GetAttribute("MenuViewGuid")) == false)
                {
                    (submenu as IMenuCommandView).TheViewGuid = new Guid(subMenuElement.GetAttribute("MenuViewGuid"));
                }
                // MenuCommandEdit objects get the same view assignment through the
                // IMenuCommandView cast.
                if (submenu is MenuCommandEdit && string.IsNullOrEmpty(subMenuElement.GetAttribute("MenuViewGuid")) == false)
                {
                    (submenu as IMenuCommandView).TheViewGuid = new Guid(subMenuElement.GetAttribute("MenuViewGuid"));
                }
                // New commands need MenuViewGuid, NewObjectTypeFactoryProgID and
                // NewObjectTypeProgID. An absent MenuViewGuid makes new Guid throw, and an unknown
                // ProgID gives a null Type.
                if (submenu is INewCommand)
                {
                    Guid DialogInfo = new Guid(subMenuElement.GetAttribute("MenuViewGuid"));
                    (submenu as INewCommand).SetNewCommandInfo(
                        DialogInfo,
                        Type.GetTypeFromProgID(subMenuElement.GetAttribute("NewObjectTypeFactoryProgID")).GUID,
                        Type.GetTypeFromProgID(subMenuElement.GetAttribute("NewObjectTypeProgID")).GUID);
                }

                (submenu as ISharePersistObj).Update();
            }
        }

        /// <summary>
        /// Maps a menu object to the CLSID of its UIActivex ProgID. The tests run in order and the
        /// first match decides, so the three command subclasses are tested before MenuCommand.
        /// Anything else gives Guid.Empty.
        /// </summary>
        private Guid GetMenuClassGuid(object menu)
        {
            if (menu is MenuCommandView)
                return Type.GetTypeFromProgID("UIActivex.MenuCommandView").GUID;
            else if (menu is MenuCommandNew)
                return Type.GetTypeFromProgID("UIActivex.MenuCommandNew").GUID;
            else if (menu is MenuCommandEdit)
                return Type.GetTypeFromProgID("UIActivex.MenuCommandEdit").GUID;
            else if (menu is MenuCommand)
                return Type.GetTypeFromProgID("UIActivex.MenuCommand").GUID;
            else if (menu is PopUpMenu)
                return Type.GetTypeFromProgID("UIActivex.PopUpMenu").GUID;
            else
                return Guid.Empty;
        }


    }
}
