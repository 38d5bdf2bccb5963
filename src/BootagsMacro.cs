/*
 * A Boo compile-time macro that writes a ctags-style index of the code being compiled. Expanding
 * it reads the tag file's path, then walks the whole compile unit with a Traverser. The Traverser
 * turns each class, struct, method, property, enum and field into one tab-separated line in a
 * shared static list. Emit then sorts that list and writes it to the tag file. The macro itself
 * leaves no statement behind.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using Boo.Lang.PatternMatching;
using Boo.Lang.Compiler;
using System.IO;
using Boo.Lang.Compiler.Ast;
using Boo.Lang.Compiler.Steps;
using System.Text;

[System.Serializable]
public class BootagsMacro : Boo.Lang.Compiler.AbstractAstMacro
{
	public BootagsMacro()
	{
	}

	/// <summary>
	/// The list is shared by every expansion in the process. AddLine appends and Emit sorts and
	/// writes, but neither empties it, so lines from an earlier expansion are written again by a
	/// later one.
	/// </summary>
	[System.NonSerialized]
	public static List<string> lines = new System.Collections.Generic.List<string>();

	public static void AddLine(string s)
	{
		lines.Add(s);
	}

	public static void Emit(string filename)
	{
		// The StreamWriter path constructor creates the file or overwrites it, so each Emit
		// replaces the whole tag file.
		System.IO.StreamWriter writer = new System.IO.StreamWriter(filename);
		// Sorted by byte order before writing, as ctags readers binary-search lines by tag name.
		lines.Sort(string.CompareOrdinal);
		IEnumerator<string> iterator = lines.GetEnumerator();

		try
		{
			while (iterator.MoveNext())
			{
				string line = iterator.Current as string;
				writer.WriteLine(line);
			}
		}
		finally
		{
			((IDisposable)iterator).Dispose();
		}

		writer.Close();
	}

	/// <summary>
	/// The path is the first line of a file named "tagfilepath", resolved against the working
	/// directory. A missing or unreadable file, an empty file (ReadLine gives null) or an empty
	/// first line all fall back to "tags".
	/// </summary>
	public static string GetCurrentTagFile()
	{
		string defaultfilename = "tags";

		try
		{
			StreamReader reader = new System.IO.StreamReader("tagfilepath");
			string filename = reader.ReadLine();
			reader.Close();

			return ! string.IsNullOrEmpty(filename) ? filename : defaultfilename;
		}
		catch
		{
			return defaultfilename;
		}
	}

	/// <summary>
	/// Accepting the traverser on the compile unit visits every module, not only the one holding
	/// the macro. Returning null means the macro adds no code.
	/// </summary>
	public override Boo.Lang.Compiler.Ast.Statement Expand(Boo.Lang.Compiler.Ast.MacroStatement macro)
	{
		string tagfile = GetCurrentTagFile();

		// The tag file's full directory, so a bare "tags" strips the working directory itself
		// from source paths.
		string directory = Path.GetDirectoryName(Path.GetFullPath(tagfile));
		BootagsMacro.Traverser traverser = new BootagsMacro.Traverser(directory);
		base.Context.CompileUnit.Accept(traverser);

		Emit(tagfile);

		return null;
	}

	[System.Serializable]
	public class Traverser : Boo.Lang.Compiler.Steps.AbstractVisitorCompilerStep
	{
		protected string basedir;

		/// <summary>
		/// With working directory /proj and tag file "tags", the directory is "/proj"; "/proj/"
		/// does not occur in it, so basedir becomes "/proj/". With "out/tags", "/proj/out" loses
		/// "/proj/" and basedir becomes "out/".
		/// </summary>
		public Traverser(string _basedir)
		{
			basedir = string.Empty;
			// Makes basedir relative to the working directory (the working directory itself stays
			// whole) and ends it with "/", so stripping it from file names leaves paths relative to
			// the tag file.
			string currentDirectory = Boo.Lang.Runtime.RuntimeServices.op_Addition(Directory.GetCurrentDirectory(), "/");
			basedir = Boo.Lang.Runtime.RuntimeServices.op_Addition(_basedir.Replace(currentDirectory, string.Empty), "/");
		}

		public string filepath(Node node)
		{
			// Removes basedir wherever it occurs in the node's file name, so with basedir "/proj/"
			// the name "/proj/src/A.boo" becomes "src/A.boo". A node without lexical info or a
			// file name yields an empty path.
			return node != null && node.LexicalInfo != null && node.LexicalInfo.FileName != null ? node.LexicalInfo.FileName.Replace(basedir, string.Empty) : string.Empty;
		}

		public override bool EnterCompileUnit(CompileUnit node)
		{
			// Prints the node type and module count to the console. Returning true lets the
			// visitor go on into the modules.
			Console.WriteLine(new System.Text.StringBuilder("compile unit=").Append((object)node.NodeType).Append(" count=").Append((object)node.Modules.Count).ToString());

			return true;
		}

		public override bool EnterModule(Module node)
		{
			return true;
		}

		public override bool EnterClassDefinition(ClassDefinition node)
		{
			BootagsMacro.Traverser self_ = this;
			// Each line reads name, tab, file, tab, line number, then ;" and the tab-separated
			// kind letter and extension fields. Here the kind is c, and the namespace is the
			// parent node's ToString text. Returning true descends into members, so nested types
			// and members get lines of their own.
			BootagsMacro.AddLine(new System.Text.StringBuilder().Append(node.Name).Append("\t").Append(self_.filepath(node)).Append("\t").Append((object)node.LexicalInfo.Line).Append(";\"\tc\tnamespace:").Append(node.ParentNode.ToString()).Append("\taccess:public").ToString());

			return true;
		}

		public override bool EnterStructDefinition(StructDefinition node)
		{
			BootagsMacro.Traverser self_ = this;
			// Uses the same kind letter c as classes, but with a fixed namespace text instead of
			// the parent node.
			BootagsMacro.AddLine(new System.Text.StringBuilder().Append(node.Name).Append("\t").Append(self_.filepath(node)).Append("\t").Append((object)node.LexicalInfo.Line).Append(";\"\tc\tnamespace:Boo.Lang.Compiler.Ast\taccess:public").ToString());

			return true;
		}

		public override bool EnterMethod(Method node)
		{
			BootagsMacro.Traverser self_ = this;
			string parameters = string.Empty;
			IEnumerator<ParameterDeclaration> enumerable = node.Parameters.GetEnumerator();

			try
			{
				while (enumerable.MoveNext())
				{
					ParameterDeclaration param = enumerable.Current as ParameterDeclaration;
					// Each parameter's AST ToString text is appended with a trailing comma.
					parameters = Boo.Lang.Runtime.RuntimeServices.op_Addition(parameters, Boo.Lang.Runtime.RuntimeServices.op_Addition(param.ToString(), ","));
				}
			}
			finally
			{
				((IDisposable)enumerable).Dispose();
			}

			// Drops the final comma, so two parameters give "a,b" rather than "a,b,". With no
			// parameters the string stays empty and the signature is "()".
			if (! string.IsNullOrEmpty(parameters))
				parameters = parameters.Substring(0, checked(parameters.Length - 1));

			// The class field is always written as "?", since the owning type is not looked up
			// here.
			BootagsMacro.AddLine(new System.Text.StringBuilder().Append(node.Name).Append("\t").Append(self_.filepath(node)).Append("\t").Append((object)node.LexicalInfo.Line).Append(";\"\tm\tclass:?\taccess:public\tsignature:(").Append(parameters).Append(")").ToString());

			return true;
		}

		public override bool EnterProperty(Property node)
		{
			BootagsMacro.Traverser self_ = this;
			// Properties get kind p, their parent node's text as class, and an empty signature.
			BootagsMacro.AddLine(new System.Text.StringBuilder().Append(node.Name).Append("\t").Append(self_.filepath(node)).Append("\t").Append((object)node.LexicalInfo.Line).Append(";\"\tp\tclass:").Append(node.ParentNode.ToString()).Append("\taccess:public\tsignature:()").ToString());

			return true;
		}

		public override bool EnterEnumDefinition(EnumDefinition node)
		{
			BootagsMacro.Traverser self_ = this;
			BootagsMacro.AddLine(new System.Text.StringBuilder().Append(node.Name).Append("\t").Append(self_.filepath(node)).Append("\t").Append((object)node.LexicalInfo.Line).Append(";\"\te\tclass:").Append(node.ParentNode.ToString()).Append("\taccess:public").ToString());

			return true;
		}

		public override bool EnterField(Field node)
		{
			BootagsMacro.Traverser self_ = this;
			// Fields end right after the kind letter f and its tab, with no extension fields.
			BootagsMacro.AddLine(new System.Text.StringBuilder().Append(node.Name).Append("\t").Append(self_.filepath(node)).Append("\t").Append((object)node.LexicalInfo.Line).Append(";\"\tf\t").ToString());
			return true;
		}

	}

}
