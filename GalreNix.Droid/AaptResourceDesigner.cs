// The body of the AaptResourceDesigner build task (GalreNix.Droid.csproj). Before aapt runs, it copies the Android
// resources under lower-case names into WorkFolder/res; after, it writes Resource.designer.cs from aapt's R.txt.
var names = new Dictionary<string, string>();
string res = Path.Combine(WorkFolder, "res");
if (!WriteDesigner && Directory.Exists(res))
    Directory.Delete(res, true);
foreach (var item in Resources)
{
    string name = Path.GetFileNameWithoutExtension(item.ItemSpec);
    names[name.ToLowerInvariant()] = name;
    if (WriteDesigner)
        continue;
    string folder = Path.Combine(res, Path.GetFileName(Path.GetDirectoryName(Path.GetFullPath(item.ItemSpec))));
    Directory.CreateDirectory(folder);
    File.Copy(item.ItemSpec, Path.Combine(folder, name.ToLowerInvariant() + Path.GetExtension(item.ItemSpec)));
}
if (WriteDesigner)
{
    // R.txt: "int TYPE NAME 0xVALUE", one resource a line.
    var code = new List<string> { "// Made by aapt from Resources/ (see GalreNix.Droid.csproj).", "namespace " + Namespace, "{", "    public partial class Resource", "    {" };
    foreach (var type in File.ReadAllLines(Path.Combine(WorkFolder, "R.txt")).Select(l => l.Split(' ')).Where(p => p.Length == 4 && p[0] == "int").GroupBy(p => p[1]))
    {
        code.Add("        public partial class " + char.ToUpperInvariant(type.Key[0]) + type.Key.Substring(1));
        code.Add("        {");
        foreach (var p in type)
            code.Add("            public const int " + (type.Key == "id" || !names.ContainsKey(p[2]) ? p[2] : names[p[2]]) + " = " + System.Convert.ToInt32(p[3], 16) + ";");
        code.Add("        }");
    }
    code.Add("    }");
    code.Add("}");
    File.WriteAllLines(OutputFile, code);
}
