/*
 * Each argument after the method name is converted with Convert.ChangeType into that parameter's
 * type, in order. The method is then called by reflection. If the call leaves a window open, the
 * program keeps running a message loop for it before exiting.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace BribeNia
{
    // Tally's part: Example.exe <method> [parameters] calls that public method of one cls_Connector by name,
    // as Tally does from its menus, and prints what it returns and what it hands back through out and ref.
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            cls_Connector obj = new cls_Connector();
            // The name must match exactly one public method. An unknown name gives null here, and
            // an overloaded name throws.
            MethodInfo method = typeof(cls_Connector).GetMethod(args[0]);
            ParameterInfo[] pars = method.GetParameters();
            object[] values = new object[pars.Length];
            for (int i = 0; i < pars.Length; i++)
            {
                // Both ref and out parameters have a by-ref type such as DateTime&. GetElementType
                // turns it into DateTime so the text can be converted.
                Type type = pars[i].ParameterType.IsByRef ? pars[i].ParameterType.GetElementType() : pars[i].ParameterType;
                // Out parameters stay null in values; Invoke fills them in.
                if (!pars[i].IsOut)
                {
                    // The offset is i + 1 because args[0] is the method name. For example, "Divide
                    // 17 5" gives values {17, 5, null}. A missing argument becomes "", which suits
                    // a string but fails to convert to a number.
                    values[i] = Convert.ChangeType(i + 1 < args.Length ? args[i + 1] : "", type);
                }
            }
            // Invoke writes each ref and out result back into the matching slot of values.
            object result = method.Invoke(obj, values);
            // A void method returns null, so nothing is printed for it.
            if (result != null)
            {
                Console.WriteLine(result);
            }
            for (int i = 0; i < pars.Length; i++)
            {
                if (pars[i].ParameterType.IsByRef)
                {
                    Console.WriteLine(pars[i].Name + " = " + values[i]);
                }
            }
            // A form the call opened with Show would vanish when Main returned, so Run keeps the
            // process alive until that first open form closes.
            if (Application.OpenForms.Count > 0)
            {
                Application.Run(Application.OpenForms[0]);
            }
        }
    }
}
