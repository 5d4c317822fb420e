/*
 * Mutable shape instance record. Position and rotation are strings, so converting them to vectors
 * or angles falls to the callers.
 */
using System;
using ShapesModule;

namespace ShapesModule
{
    public interface IShapeInstanceEntries
    {
        int Id { get; set; }
        int ObjectModelId { get; set;}
        string Pos { get; set;}
        string Rotation { get; set;}
        string Title { get; set;}
        int Flags { get; set;}
        int CastActionId { get; set;}
    }
}
