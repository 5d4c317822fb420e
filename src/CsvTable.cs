/*
 * Parses a string into a grid, with rows split on semicolons and cells on commas after all spaces
 * are removed, and keeps each cell's text, its first character and whether it is non-empty.
 */
using System;
using UnityEngine;

public class CsvTable {
  public char[,] chars;
  public bool[,] bools;
  public string[,] strings;

  public CsvTable(string source) {
    source = source.Replace(" ", string.Empty);
    string[] lines = source.Split(';');
    // The first row's cell count sets the column count for every row.
    string[] temp = lines[0].Split(',');
    strings = new string[lines.Length, temp.Length];
    chars = new char[lines.Length, temp.Length];
    bools = new bool[lines.Length, temp.Length];
    for (int i = 0; i < lines.Length; ++i) {
      string[] split = lines[i].Split(',');
      for (int j = 0; j < split.Length; ++j) {
        string elem = split[j];
        strings[i, j] = elem;
        // Empty cells keep the defaults: char '\0' and bool false.
        if (string.IsNullOrEmpty(elem)) continue;
        chars[i, j] = elem[0];
        bools[i, j] = true;
      }
    }
  }
}
