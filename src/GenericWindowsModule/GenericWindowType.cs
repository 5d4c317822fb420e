/*
 * Enumerates two generic window layouts, where Text is 0 and TextAndIcon is 1.
 */
using GenericWindowsModule;
using HudSystem;
using UnityEngine;

namespace GenericWindowsModule
{
    public enum GenericWindowType
    {
        Text,
        TextAndIcon
    }
    
}
