/*
 * Holds an ordered list of string segments, filled through the constructors, AddValue or
 * AddValues, and enumerated in insertion order. ToString joins the segments with the ">"
 * separator. The backing list is created on first use through Values.
 */
using System;
using System.Collections.Generic;

namespace JalreRex.Windows.UserInterfaceModel
{
  public sealed class ValuePath : IEnumerable<string>
  {
    private List<string> _values;

    public string Separator
    {
      get { return ">"; }
    }

    /// <summary>
    /// Creates the backing list on first access, so every member can use it without a null check;
    /// the parameterless constructor leaves it unallocated until then.
    /// </summary>
    internal List<string> Values
    {
      get
      {
        if (this._values == null)
        {
          this._values = new List<string>();
        }
        return this._values;
      }
    }

    public ValuePath()
    {
    }

    /// <summary>
    /// A call with one string argument binds here rather than to the params overload, so exactly
    /// one segment is stored.
    /// </summary>
    public ValuePath(string singlePath)
    {
      this.Values.Add(singlePath);
    }

    public ValuePath(params string[] paths)
    {
      this.Values.AddRange(paths);
    }

    public void AddValue(string value)
    {
      this.Values.Add(value);
    }

    public void AddValues(params string[] values)
    {
      this.Values.AddRange(values);
    }

    #region IEnumerable<string> Members

    public IEnumerator<string> GetEnumerator()
    {
      return this.Values.GetEnumerator();
    }

    #endregion IEnumerable<string> Members

    #region IEnumerable Members

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return this.Values.GetEnumerator();
    }

    #endregion IEnumerable Members

    #region Object Overrides and Operator Implementations

    /// <summary>
    /// Joins the segments in order with the separator: ["A","B","C"] gives "A&gt;B&gt;C", a single
    /// segment comes back unchanged, and an empty path gives an empty string.
    /// </summary>
    public override string ToString()
    {
      if (this.Values.Count == 0)
      {
        return string.Empty;
      }
      else
      {
        string values = this.Values[0];
        if (this.Values.Count == 1)
        {
          return values;
        }

        for (int i = 1; i < this.Values.Count; i++)
        {
          values += this.Separator + this.Values[i];
        }
        return values;
      }
    }

    #endregion Object Overrides and Operator Implementations
  }
}
