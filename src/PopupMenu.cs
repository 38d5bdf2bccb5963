/*
 * Builds a vertical popup menu from instantiated item prefabs. Awake finds the "Window" root and
 * its "Frame", so it must run before AddMenu, which parents each new item under that root. Each
 * AddMenu call records the item's collider size and lays out the whole menu again. OnUIMessage
 * routes a UI message to the item whose object name matches it.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Boo.Lang;
using Boo.Lang.Runtime;
using Path = System.IO.Path;
using GameObject = UnityEngine.GameObject;

[Serializable()]
public class PopupMenu : NMHBehaviour
{
    [Serializable()]
    public class Item
    {
        public GameObject obj;
        public System.Action<int> handler;
        public float width;
        public float height;
    }
    /// <summary>
    /// Kept in insertion order; an item's position here is the index used in its object name and
    /// passed to its handler.
    /// </summary>
    private Boo.Lang.List<PopupMenu.Item> items;
    private GameObject root;
    private GameObject frame;
    public PopupMenu()
    {
        items = new Boo.Lang.List<PopupMenu.Item>();
    }
    public virtual void Awake()
    {
        root = findGameObjectInDescendants(gameObject, "Window");
        if (null == root)
        {
            throw new Exception("no 'Window' object");
        }
        frame = ExtensionModule.FindByName(root, "Frame");
    }
    public virtual void AdjustRootSize()
    {
        var width = 0;
        var height = 0;
        foreach (PopupMenu.Item item in items)
        {
            // Width keeps the widest item, truncated to int at each step, while height adds up
            // every item's height.
            width = checked((int)((width <= item.width ? item.width : width)));
            height = checked((int)(height + item.height));
        }
        // The frame is 8 units larger than the contents on both axes; for example, items 20 and 30
        // high give a total height of 50 and a frame 58 tall.
        ExtensionModule.SetLocalScale(frame, checked(new Vector3((float)(width + 8), (float)(height + 8), (float)1)));
        var offx = 0;
        // Layout starts at half the total height, so the first item's top meets the top edge.
        var offy = height / 2;
        foreach (PopupMenu.Item item in items)
        {
            var itemheight = item.height / 2;
            ExtensionModule.SetLocalScale(item.obj, new Vector3((float)1, (float)1, (float)1));
            // Each item moves down by half its height before it is placed and by half again
            // afterwards, so items stack from the top without overlapping; with heights 20 and 30,
            // offy goes from 25 to 15 for the first item and to -10 for the second.
            offy = checked((int)(offy - itemheight));
            ExtensionModule.SetLocalPosition(item.obj, new Vector3((float)offx, (float)offy, (float)0));
            offy = checked((int)(offy - itemheight));
        }
    }
    public virtual void AddMenu(string text, System.Action<int> hdlr)
    {
        var _this = this;
        GameObject popupMenuItemObj = instantiateResource("UI/PopupMenuItem", "menubar");
        if (null == popupMenuItemObj)
        {
            throw new Exception("cannot instantiate item UI/PopupMenuItem");
        }
        // The index is read before the Add, so the first item is 0 and is named
        // "popupboardmenuitem0"; OnUIMessage matches on this name.
        var itemidx = items.Count;
        popupMenuItemObj.name = new StringBuilder("popupboardmenuitem").Append(itemidx).ToString();
        BoxCollider bc = ExtensionModule.FindComponent<BoxCollider>(popupMenuItemObj);
        if (null == bc)
        {
            throw new Exception("no collider of item UI/PopupMenuItem");
        }
        ExtensionModule.AddChild(root, popupMenuItemObj);
        items.Add(new PopupMenu.Item() { obj = popupMenuItemObj, handler = hdlr, height = bc.size.y, width = bc.size.x });
        ExtensionModule.FindByName(popupMenuItemObj, "Text").GetComponent<NMHLabel>().text = text;
        _this.AdjustRootSize();
    }
    public virtual void OnUIMessage(string param)
    {
        // Pairs each index with its item, and every item whose object name equals param has its
        // handler called with that index.
        foreach (object[] pair in Boo.Lang.Builtins.zip(new object[] { Boo.Lang.Builtins.range(items.Count), items }))
        {
            var idx = RuntimeServices.UnboxInt32(pair[0]);
            var item = (PopupMenu.Item)pair[1];
            if (item.obj.name == param && null != item.handler)
            {
                item.handler(idx);
            }
        }
    }
}
