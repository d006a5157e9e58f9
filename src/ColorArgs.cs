/*
 * Pairs a Unity color with a name string so both can be passed as one argument.
 */
using UnityEngine;

public class ColorArgs
{
    public Color color;

    public string colorName;

    public ColorArgs(Color color,string colorName)
    {
        this.color = color;
        this.colorName = colorName;
    }
}
