/*
 * Keeps an ordered list of vertex indices and treats each neighbouring pair as one line segment. A
 * strip is built either from a constructor plus AddVertex calls or from one of the static
 * factories. The factories step through an index range, or through an index array, with a given
 * increment.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using SelviZa.LinearAlgebra;
using SelviZa.CycloneModel.Core;

namespace SelviZa.CycloneModel.GeomFacet
{
  [Obfuscation(Exclude = true, ApplyToMembers = true)]
  public class CwLineStrip
  {
    private readonly List<int> _StripVertices;

    public int LineCount
    {
      // One less than the vertex count, so a single vertex gives 0 and an empty strip gives -1; in
      // both cases GetLines yields nothing.
      get { return _StripVertices.Count - 1; }
    }
    public int this[int index]
    {
      get { return _StripVertices[index]; }
    }

    public IEnumerable<CwLineSegment> GetLines()
    {
      int count = LineCount;
      // Vertices 4, 5, 6 yield the segments (4,5) and (5,6), each sharing its end index with the
      // next segment's start.
      for (int i = 0; i < count; ++i)
        yield return new CwLineSegment(this[i], this[i + 1]);
    }

    public CwLineStrip(int length)
    {
      _StripVertices = new List<int>(length);
    }
    public CwLineStrip(ICollection<int> vertices)
    {
      _StripVertices = new List<int>(vertices.Count);
      foreach (int i in vertices)
        _StripVertices.Add(i);
    }

    public void AddVertex(int vertex)
    {
      _StripVertices.Add(vertex);
    }

    public static CwLineStrip CreateLineStrip(int start, int count)
    {
      CwLineStrip strip = new CwLineStrip(count);
      int last = start + count;
      for (int i = start; i < last; ++i)
        strip.AddVertex(i);
      return strip;
    }

    public static CwLineStrip CreateLineStrip(int start, int count, int inc)
    {
      CwLineStrip strip = new CwLineStrip(count);
      // Example: start 10, count 3, inc -2 gives last 4, so the descending loop adds 10, 8, 6.
      // With inc 0, last equals start and no vertex is added.
      int last = start + count * inc;
      if (inc > 0)
      {
        for (int i = start; i < last; i += inc)
          strip.AddVertex(i);
      }
      else
      {
        for (int i = start; i > last; i += inc)
          strip.AddVertex(i);
      }
      return strip;
    }

    public static CwLineStrip CreateLineStrip(int[] stripIdx, int start, int end, int inc)
    {
      // The count only sets the starting capacity, and with integer division it can be short:
      // start 0, end 5, inc 2 gives 2, but the loop adds indices 0, 2, 4. An inc of 0 throws
      // DivideByZeroException here.
      int count = (end - start) / inc;
      CwLineStrip strip = new CwLineStrip(count);
      if (inc > 0)
      {
        for (int i = start; i < end; i += inc)
          strip.AddVertex(stripIdx[i]);
      }
      else
      {
        for (int i = start; i > end; i += inc)
          strip.AddVertex(stripIdx[i]);
      }
      return strip;
    }
  }
}
