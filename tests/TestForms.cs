using System;
using System.Reflection;
using System.Windows.Forms;

namespace Exchange.Tests
{
    /// <summary>
    /// Reaches a form's private controls and handlers as the designer wires them.
    /// </summary>
    public static class TestForms
    {
        public static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        public static void Click(object form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(form, new object[] { form, EventArgs.Empty });
        }
    }
}
