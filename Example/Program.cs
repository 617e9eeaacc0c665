using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MesServiceExample
{
    /// <summary>
    /// 用法: mono MesServiceExample.exe Class Method arg1 arg2 ...
    /// 像 COM 客户端的 CreateObject 一样按名称创建 MesService.Class, 按名称调用方法 (参数按方法的参数类型转换,
    /// 数组与 List 参数的各项用 | 分隔), 打印返回值和每个 out 值。
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("用法: MesServiceExample.exe Class Method [参数...]");
                return 2;
            }
            Type type = typeof(MesService.Tools).Assembly.GetType("MesService." + args[0], true);
            object obj = Activator.CreateInstance(type);
            string[] inputs = args.Skip(2).ToArray();
            MethodInfo method = type.GetMethods().First(m => m.Name == args[1]
                && m.GetParameters().Count(p => !p.IsOut) == inputs.Length);
            ParameterInfo[] ps = method.GetParameters();
            object[] values = new object[ps.Length];
            int k = 0;
            for (int i = 0; i < ps.Length; i++)
            {
                if (!ps[i].IsOut)
                {
                    values[i] = Convert(inputs[k++], ps[i].ParameterType);
                }
            }
            object result = method.Invoke(obj, values);
            Console.WriteLine("Return: " + Show(result));
            for (int i = 0; i < ps.Length; i++)
            {
                if (ps[i].IsOut)
                {
                    Console.WriteLine(ps[i].Name + ": " + Show(values[i]));
                }
            }
            return 0;
        }

        static object Convert(string text, Type type)
        {
            if (type == typeof(string[])) return text.Split('|');
            if (type == typeof(List<string>)) return text.Split('|').ToList();
            return System.Convert.ChangeType(text, type);
        }

        static string Show(object value)
        {
            if (value is string[] array) return string.Join(",", array);
            if (value is string[,] table)
            {
                List<string> rows = new List<string>();
                for (int i = 0; i < table.GetLength(0); i++)
                    rows.Add(string.Join("|", Enumerable.Range(0, table.GetLength(1)).Select(j => table[i, j])));
                return string.Join(";", rows);
            }
            if (value is System.Data.DataTable dt)
                return string.Join(";", dt.Rows.Cast<System.Data.DataRow>().Select(r => string.Join("|", r.ItemArray)));
            return value + "";
        }
    }
}
