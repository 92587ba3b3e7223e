/*
 * Passes the seven mouse messages of the component, from down and up to enter, over, exit and
 * drag, on to functions of the Lua table held as self, each called with the table as its only
 * argument.
 */
using System;
using XLua;

/// <summary>
/// Lua Mouse 组件: runs its script table's mouse messages (see ScriptBehaviour).
/// </summary>
public class MouseBehaviour : ScriptBehaviour<MouseBehaviour>
{
    private Action<LuaTable> luaOnMouseDown;
    private Action<LuaTable> luaOnMouseUp;
    private Action<LuaTable> luaOnMouseUpAsButton;
    private Action<LuaTable> luaOnMouseEnter;
    private Action<LuaTable> luaOnMouseOver;
    private Action<LuaTable> luaOnMouseExit;
    private Action<LuaTable> luaOnMouseDrag;

    /// <summary>
    /// All seven functions are read from the table once, here; a function added later is not picked
    /// up, and a message whose field is still null does nothing.
    /// </summary>
    void Start()
    {
        self.Get("OnMouseDown", out luaOnMouseDown);
        self.Get("OnMouseUp", out luaOnMouseUp);
        self.Get("OnMouseUpAsButton", out luaOnMouseUpAsButton);
        self.Get("OnMouseEnter", out luaOnMouseEnter);
        self.Get("OnMouseOver", out luaOnMouseOver);
        self.Get("OnMouseExit", out luaOnMouseExit);
        self.Get("OnMouseDrag", out luaOnMouseDrag);
    }

    void OnMouseDown()
    {
        if (luaOnMouseDown != null)
        {
            luaOnMouseDown(self);
        }
    }

    void OnMouseUp()
    {
        if (luaOnMouseUp != null)
        {
            luaOnMouseUp(self);
        }
    }

    /// <summary>
    /// Unity sends this only when the button is released over the same collider it was pressed on.
    /// </summary>
    void OnMouseUpAsButton()
    {
        if (luaOnMouseUpAsButton != null)
        {
            luaOnMouseUpAsButton(self);
        }
    }

    void OnMouseEnter()
    {
        if (luaOnMouseEnter != null)
        {
            luaOnMouseEnter(self);
        }
    }

    void OnMouseOver()
    {
        if (luaOnMouseOver != null)
        {
            luaOnMouseOver(self);
        }
    }

    void OnMouseExit()
    {
        if (luaOnMouseExit != null)
        {
            luaOnMouseExit(self);
        }
    }

    void OnMouseDrag()
    {
        if (luaOnMouseDrag != null)
        {
            luaOnMouseDrag(self);
        }
    }
}
