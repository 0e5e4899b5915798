/*
 * Names a fixed set of icon shapes that code can pick by enum value.
 */
namespace ObleLix.Ui.Controls;

public enum IconKind
{
    /// <summary>
    /// Values are implicit and count from zero in this order, so inserting or reordering members
    /// changes their numbers.
    /// </summary>
    Gear, Document, BarChart, Download, Trash, Save, Plus, Minus, Refresh, Plug, Usb, Close,
    Table, Print, Eye, Folder, Clock, Lock, Check, Up, Down, ArrowRight, ArrowLeft, ClearList,
    Sparkle, Route, Person, Pin, Alert, CircleSlash, Bolt, Pulse, Search, ArrowRightAll,
    ArrowLeftAll, Map, Home, Shield, Monitor, Door, Parking, Food, Elevator, Building
}
