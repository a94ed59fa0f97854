// Stand-in for System.Data.OleDb.OleDbParameterCollection (the Visual FoxPro OLE DB provider's
// parameters, Windows only): the command's parameters in order, found by position or by name. It
// stands in the global namespace, where 037's code finds it before the System.Data.OleDb one.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.OleDb;

public sealed class OleDbParameterCollection : DbParameterCollection
{
    private readonly List<OleDbParameter> items = new List<OleDbParameter>();

    public override int Count => items.Count;

    public override object SyncRoot => items;

    public OleDbParameter Add(string parameterName, OleDbType oleDbType)
    {
        return Added(new OleDbParameter { ParameterName = parameterName, OleDbType = oleDbType });
    }

    public OleDbParameter AddWithValue(string parameterName, object value)
    {
        return Added(new OleDbParameter { ParameterName = parameterName, Value = value });
    }

    public override int Add(object value)
    {
        // A null is added here, while the real collection throws ArgumentNullException.
        items.Add((OleDbParameter)value);
        return items.Count - 1;
    }

    public override void AddRange(Array values)
    {
        foreach (object value in values)
        {
            Add(value);
        }
    }

    public override void Clear()
    {
        items.Clear();
    }

    public override bool Contains(object value)
    {
        return items.Contains(value as OleDbParameter);
    }

    public override bool Contains(string value)
    {
        return IndexOf(value) >= 0;
    }

    public override void CopyTo(Array array, int index)
    {
        ((ICollection)items).CopyTo(array, index);
    }

    public override IEnumerator GetEnumerator()
    {
        return items.GetEnumerator();
    }

    public override int IndexOf(object value)
    {
        return items.IndexOf(value as OleDbParameter);
    }

    public override int IndexOf(string parameterName)
    {
        // Names match only exactly here; the real collection falls back to a case-insensitive
        // match.
        return items.FindIndex(parameter => parameter.ParameterName == parameterName);
    }

    public override void Insert(int index, object value)
    {
        items.Insert(index, (OleDbParameter)value);
    }

    public override void Remove(object value)
    {
        items.Remove((OleDbParameter)value);
    }

    public override void RemoveAt(int index)
    {
        items.RemoveAt(index);
    }

    public override void RemoveAt(string parameterName)
    {
        items.RemoveAt(Found(parameterName));
    }

    protected override DbParameter GetParameter(int index)
    {
        return items[index];
    }

    protected override DbParameter GetParameter(string parameterName)
    {
        return items[Found(parameterName)];
    }

    protected override void SetParameter(int index, DbParameter value)
    {
        items[index] = (OleDbParameter)value;
    }

    protected override void SetParameter(string parameterName, DbParameter value)
    {
        items[Found(parameterName)] = (OleDbParameter)value;
    }

    private OleDbParameter Added(OleDbParameter parameter)
    {
        items.Add(parameter);
        return parameter;
    }

    private int Found(string parameterName)
    {
        int index = IndexOf(parameterName);
        if (index < 0)
        {
            throw new IndexOutOfRangeException($"An OleDbParameter with ParameterName '{parameterName}' is not contained by this OleDbParameterCollection.");
        }

        return index;
    }
}
