/*
 * A read-only property descriptor built from a name alone, with no attributes. It reports null for
 * both its component type and its property type, ignores writes and resets, and returns null for
 * any value. It still answers true to CanResetValue and ShouldSerializeValue.
 */
using System;
using System.ComponentModel;

namespace JalreRex.Gui
{
    public class DictionaryPropertyDescriptor : PropertyDescriptor
    {
        public DictionaryPropertyDescriptor(string name)
            : base(name, null)
        {
        }

        public override bool IsReadOnly
        {
            get { return true; }
        }

        public override Type ComponentType
        {
            get { return null; }
        }

        public override Type PropertyType
        {
            get { return null; }
        }

        public override void SetValue(object component, object value)
        {

        }

        public override object GetValue(object component)
        {

            return null;
        }

        public override bool CanResetValue(object component)
        {
            return true;
        }

        public override void ResetValue(object component)
        {

        }

        public override bool ShouldSerializeValue(object component)
        {
            return true;
        }
    }
}
