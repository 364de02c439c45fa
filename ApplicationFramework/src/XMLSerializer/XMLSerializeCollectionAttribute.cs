/*
 * Holds a name and an array of ColType pairs for a field, built from a flat argument list that
 * alternates a string and a Type.
 */
#region Using directives

using System;
using System.Collections;
using System.Windows.Forms;

#endregion

namespace ApplicationFramework.XMLSerializer
{
    //////////////////////////////////////////////////////////////////////
    //
    // XMLSerializeCollectionAttribute
    //
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    [Serializable()]
    public class XMLSerializeCollectionAttribute : Attribute
    {
        internal string Name;
        internal ColType[] Types;

        public XMLSerializeCollectionAttribute(string name, params object[] types)
        {
            Name = name;
            ArrayList Tmp = new ArrayList();
            // Arguments are read in pairs, so ("Items", "Point", typeof(Point), "Line",
            // typeof(Line)) yields two ColType entries; an odd count or a pair out of order
            // throws.
            for (int i = 0; i < types.Length; i += 2)
                Tmp.Add(new ColType((string)types[i], (Type)types[i + 1]));
            Types = new ColType[Tmp.Count];
            Tmp.CopyTo(Types, 0);
        }
    }
}
