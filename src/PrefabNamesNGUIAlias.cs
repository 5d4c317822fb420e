// PrefabNamesNGUI is the other spelling callers use for the prefab names of PrefabNamesNgui.cs.
global using PrefabNamesNGUI = PrefabNamesNgui;
