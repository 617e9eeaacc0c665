// Stand-in for the CODESOFT label program's automation classes, as CodeSoftPrint calls them.
// A template is a text file naming its variables, one a line ("NAME" or "NAME=default");
// setting a variable the template does not name throws; printing writes the filled label and
// the quantity to "<template>.prn" beside the template.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace LabelManager2
{
    public class ApplicationClass
    {
        public ApplicationClass()
        {
            Documents = new Documents(this);
        }

        public Documents Documents { get; private set; }
        public Document ActiveDocument { get; internal set; }

        /// <summary>
        /// This stub only forgets the active document, whereas CODESOFT's Quit closes the
        /// application.
        /// </summary>
        public void Quit()
        {
            ActiveDocument = null;
        }
    }

    public class Documents
    {
        private readonly ApplicationClass app;
        internal Documents(ApplicationClass app) { this.app = app; }

        /// <summary>
        /// ReadOnly is ignored in this stub, which only ever reads the template and never saves it.
        /// </summary>
        public Document Open(string strDocName, bool ReadOnly)
        {
            app.ActiveDocument = new Document(strDocName);
            return app.ActiveDocument;
        }
    }

    public class Document
    {
        private readonly string path;

        internal Document(string path)
        {
            this.path = path;
            Variables = new Variables();
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.Trim() == "") continue;
                int eq = line.IndexOf('=');
                string name = (eq < 0 ? line : line.Substring(0, eq)).Trim();
                Variables.FormVariables.Add(name, eq < 0 ? "" : line.Substring(eq + 1));
            }
        }

        public Variables Variables { get; private set; }

        public int PrintDocument(int Quantity)
        {
            var sb = new StringBuilder();
            sb.AppendLine("QTY=" + Quantity);
            foreach (Variable v in Variables.FormVariables.All)
            {
                sb.AppendLine(v.Name + "=" + v.Value);
            }
            File.WriteAllText(path + ".prn", sb.ToString());
            return 1;
        }
    }

    public class Variables
    {
        public Variables() { FormVariables = new FormVariables(); }
        public FormVariables FormVariables { get; private set; }
    }

    public class FormVariables
    {
        private readonly List<Variable> list = new List<Variable>();

        internal IEnumerable<Variable> All { get { return list; } }

        internal void Add(string name, string value)
        {
            list.Add(new Variable(name) { Value = value });
        }

        public Variable Item(object Index)
        {
            foreach (Variable v in list)
            {
                if (string.Equals(v.Name, Index + "", StringComparison.OrdinalIgnoreCase)) return v;
            }
            throw new ArgumentException("Variable not found: " + Index);
        }
    }

    public class Variable
    {
        internal Variable(string name) { Name = name; }
        public string Name { get; private set; }
        public string Value { get; set; }
    }
}
