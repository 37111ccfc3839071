// Stand-in for the host's persistence library (PRESISTENTCOMLib): the database paths are only
// reported, and the objects are kept in memory. Update() stores an object; the factories'
// collections and StrSeek read what was stored.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace PRESISTENTCOMLib
{
    [ComImport]
    [Guid("BAE78FFC-DF10-4ADD-AF38-BB5E69A731F4")]
    [CoClass(typeof(DBmanipulatorClass))]
    public interface DBmanipulator
    {
        void SetDbPath(string DbName, string DbPath, string UserName, string Password, string DbType);
        string ApplicationName { get; set; }
    }

    public class DBmanipulatorClass : DBmanipulator
    {
        public void SetDbPath(string DbName, string DbPath, string UserName, string Password, string DbType)
        {
            Console.WriteLine("DBmanipulator: database {0} at {1} ({2})", DbName, DbPath, DbType);
        }

        public string ApplicationName { get; set; }
    }

    /// <summary>An object that Update() keeps in the in-memory store.</summary>
    public abstract class PersistentObject : ISharePersistObj
    {
        internal static readonly List<ISharePersistObj> Stored = new List<ISharePersistObj>();

        public string Name { get; set; }

        public int Update()
        {
            if (!Stored.Contains(this))
                Stored.Add(this);
            return 0;
        }

        public int Delete(int IgnoreRefIntgr)
        {
            Stored.Remove(this);
            return 0;
        }
    }

    /// <summary>An object that holds others, as a category holds its products.</summary>
    public abstract class Component : PersistentObject, COMPOSITEINTRFLib.IComponent
    {
        readonly List<ISharePersistObj> children = new List<ISharePersistObj>();

        public IPsetItemCol GetCollection() { return new ItemCollection(children); }

        public int Add(COMPOSITEINTRFLib.IComponent The_component)
        {
            children.Add((ISharePersistObj)The_component);
            return 0;
        }

        public int Remove(COMPOSITEINTRFLib.IComponent The_component)
        {
            children.Remove((ISharePersistObj)The_component);
            return 0;
        }
    }

    /// <summary>A factory over the stored objects of type T.</summary>
    public abstract class PersistentSet<T> : IPersistentSet
    {
        public IPsetItemCol GetPsetItemCol()
        {
            return new ItemCollection(PersistentObject.Stored.Where(o => o is T));
        }

        /// <summary>Evaluates a plain "WHERE Field = value" (the value may be quoted).</summary>
        public IPsetItemCol StrSeek(string pQuery)
        {
            var match = Regex.Match(pQuery, @"^\s*WHERE\s+(\w+)\s*=\s*(?:'((?:[^']|'')*)'|(\S+))\s*$", RegexOptions.IgnoreCase);
            if (!match.Success)
                throw new ArgumentException("Not a plain WHERE Field = value: " + pQuery);
            var value = match.Groups[2].Success ? match.Groups[2].Value.Replace("''", "'") : match.Groups[3].Value;
            return new ItemCollection(PersistentObject.Stored.Where(o => o is T).Where(o =>
            {
                var property = o.GetType().GetProperty(match.Groups[1].Value);
                return property != null && Convert.ToString(property.GetValue(o), CultureInfo.InvariantCulture) == value;
            }));
        }
    }

    class ItemCollection : IPsetItemCol
    {
        readonly List<ISharePersistObj> items;

        public ItemCollection(IEnumerable<ISharePersistObj> items) { this.items = items.ToList(); }

        public ISharePersistObj Item(int index) { return items[index - 1]; }

        public int Count() { return items.Count; }
    }
}
