// Stand-in for the template engine YZS.ViewEngine, written for this project (QuameLor).
// It keeps only the members the site calls and hands the rendering to Scriban (NuGet Scriban.Signed):
// templates are .html files in Scriban syntax ({{ ... }}) that read the assigned objects by their .NET names.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Web;
using Scriban;
using Scriban.Functions;
using Scriban.Parsing;
using Scriban.Runtime;
using Scriban.Syntax;

namespace YZS.ViewEngine
{
    /// <summary>
    ///     模板视图：Assign 赋值，Display 输出到当前 Response。
    /// </summary>
    public class TplView
    {
        // Set by each page just before Display; kept per thread so that concurrent requests do not mix folders.
        [ThreadStatic]
        private static string tplDirectory;

        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        /// <summary>
        ///     模板目录（虚拟路径：~/install/templates/、/App_Themes/admin/、/templates/default/），在 Display 时解析。
        /// </summary>
        public static string TplDirectory
        {
            get { return tplDirectory; }
            set { tplDirectory = value; }
        }

        /// <summary>
        ///     当前请求的站点地址：scheme://host[:port]，不带结尾的 /。
        /// </summary>
        public string WebSite
        {
            get { return HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority); }
        }

        /// <summary>
        ///     给模板变量赋值，同名后者覆盖前者。
        /// </summary>
        public void Assign(string name, object value)
        {
            values[name] = value;
        }

        /// <summary>
        ///     输出模板并结束 Response。第一个参数（缓存）在这里不起作用。
        /// </summary>
        public void Display(string file, bool cache)
        {
            Display(file, cache, true);
        }

        /// <summary>
        ///     输出模板（相对 TplDirectory 的文件）到 Response；end 为 true 时结束 Response，页面标记不再输出。
        /// </summary>
        public void Display(string file, bool cache, bool end)
        {
            HttpContext context = HttpContext.Current;
            string html = Render(context.Server.MapPath(TplDirectory + file), values);
            context.Response.Write(html);
            if (end) context.Response.End();
        }

        #region Scriban
        internal static string Render(string path, IDictionary<string, object> values)
        {
            Template template = Template.Parse(File.ReadAllText(path, Encoding.UTF8), path);
            if (template.HasErrors)
                throw new InvalidOperationException(string.Join(Environment.NewLine, template.Messages.Select(m => m.ToString())));

            var globals = new ScriptObject();
            foreach (KeyValuePair<string, object> item in values)
                globals.SetValue(item.Key, item.Value, false);

            var context = new TemplateContext
            {
                MemberRenamer = member => member.Name,
                MemberFilter = member => member is FieldInfo || member is PropertyInfo,
                TryGetMember = TryGetMethod,
                TemplateLoader = new FileLoader(),
                EnableRelaxedTargetAccess = true,
                EnableRelaxedMemberAccess = true,
                EnableRelaxedFunctionAccess = true,
                EnableNullIndexer = true,
                LoopLimit = 0
            };
            // Numbers and dates in the site's culture (Web.config's globalization), a date as DateTime.ToString() writes it
            context.PushCulture(CultureInfo.CurrentCulture);
            ((DateTimeFunctions)context.BuiltinObject["date"]).Format = "%x %X";
            context.PushGlobal(globals);
            return template.Render(context);
        }

        // Members that are not fields or properties: row.column of a DataRow, and obj.Method(...) through its public methods.
        private static bool TryGetMethod(TemplateContext context, SourceSpan span, object target, string member, out object value)
        {
            DataRow row = target as DataRow;
            if (row != null && row.Table.Columns.Contains(member))
            {
                value = row[member] == DBNull.Value ? null : row[member];
                return true;
            }
            MethodInfo[] methods = target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .Where(m => m.Name == member && !m.IsGenericMethodDefinition && !m.GetParameters().Any(p => p.ParameterType.IsByRef))
                .ToArray();
            value = methods.Length == 0 ? null : new MethodGroup(target, methods);
            return value != null;
        }

        // Picks the overload whose parameters take the arguments: first without conversion, then with Convert.ChangeType.
        private class MethodGroup : IScriptCustomFunction
        {
            private readonly object target;
            private readonly MethodInfo[] methods;

            public MethodGroup(object target, MethodInfo[] methods)
            {
                this.target = target;
                this.methods = methods;
            }

            // Any number of arguments, passed on as they are: the overload is chosen in Invoke.
            public int RequiredParameterCount { get { return 0; } }
            public int ParameterCount { get { return 0; } }
            public ScriptVarParamKind VarParamKind { get { return ScriptVarParamKind.Direct; } }
            public Type ReturnType { get { return typeof(object); } }
            public ScriptParameterInfo GetParameterInfo(int index) { return new ScriptParameterInfo(typeof(object), "arg" + index); }

            public object Invoke(TemplateContext context, ScriptNode callerContext, ScriptArray arguments, ScriptBlockStatement blockStatement)
            {
                object[] args = arguments.ToArray();
                foreach (bool convert in new[] { false, true })
                    foreach (MethodInfo method in methods)
                    {
                        object[] converted;
                        if (TryBind(method.GetParameters(), args, convert, out converted))
                        {
                            try { return method.Invoke(target, converted); }
                            catch (TargetInvocationException e) { throw e.InnerException; }
                        }
                    }
                throw new ScriptRuntimeException(callerContext.Span, "No overload of " + methods[0].DeclaringType.Name + "." + methods[0].Name + " takes " + args.Length + " argument(s)");
            }

            public System.Threading.Tasks.ValueTask<object> InvokeAsync(TemplateContext context, ScriptNode callerContext, ScriptArray arguments, ScriptBlockStatement blockStatement)
            {
                return new System.Threading.Tasks.ValueTask<object>(Invoke(context, callerContext, arguments, blockStatement));
            }

            private static bool TryBind(ParameterInfo[] parameters, object[] args, bool convert, out object[] converted)
            {
                converted = new object[parameters.Length];
                if (parameters.Length != args.Length) return false;
                for (int i = 0; i < args.Length; i++)
                {
                    Type type = parameters[i].ParameterType;
                    Type plain = Nullable.GetUnderlyingType(type) ?? type;
                    if (args[i] == null ? (type.IsValueType && plain == type) : !type.IsInstanceOfType(args[i]))
                    {
                        if (!convert || !(args[i] is IConvertible) || !(typeof(IConvertible).IsAssignableFrom(plain))) return false;
                        try { converted[i] = plain.IsEnum ? Enum.ToObject(plain, args[i]) : Convert.ChangeType(args[i], plain, CultureInfo.InvariantCulture); }
                        catch (Exception) { return false; }
                    }
                    else converted[i] = args[i];
                }
                return true;
            }
        }

        // {{ include 'file.html' }}: the name is taken relative to the including template's folder.
        private class FileLoader : ITemplateLoader
        {
            public string GetPath(TemplateContext context, SourceSpan callerSpan, string templateName)
            {
                return Path.Combine(Path.GetDirectoryName(callerSpan.FileName), templateName);
            }

            public string Load(TemplateContext context, SourceSpan callerSpan, string templatePath)
            {
                return File.ReadAllText(templatePath, Encoding.UTF8);
            }

            public System.Threading.Tasks.ValueTask<string> LoadAsync(TemplateContext context, SourceSpan callerSpan, string templatePath)
            {
                return new System.Threading.Tasks.ValueTask<string>(Load(context, callerSpan, templatePath));
            }
        }
        #endregion
    }
}
