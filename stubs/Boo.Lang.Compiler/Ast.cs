// Stand-in for the Boo compiler's syntax tree (Boo.Lang.Compiler.Ast): plain node classes that hold
// their parts, with the members the game's compile-time macros call, and a printer (ToCodeString)
// that gives the tree back in a readable Boo-like form.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace Boo.Lang.Compiler.Ast
{
	// Where a node came from in the source.
	public class SourceLocation
	{
		public SourceLocation(int line, int column)
		{
			Line = line;
			Column = column;
		}

		public int Line { get; private set; }
		public int Column { get; private set; }
	}

	public class LexicalInfo : SourceLocation
	{
		public static readonly LexicalInfo Empty = new LexicalInfo(null, -1, -1);

		public LexicalInfo(string fileName, int line, int column) : base(line, column)
		{
			FileName = fileName;
		}

		public LexicalInfo(string fileName) : this(fileName, -1, -1)
		{
		}

		public string FileName { get; private set; }

		public override string ToString()
		{
			return FileName + "(" + Line + "," + Column + ")";
		}
	}

	/// <summary>
	/// Boo's NodeType has a member for each node class. In this stub only the classes that override
	/// NodeType name themselves, and every other node answers Other through the base property.
	/// </summary>
	public enum NodeType
	{
		CompileUnit, Module, ClassDefinition, StructDefinition, EnumDefinition, Method, Property, Field, Other
	}

	public abstract class Node
	{
		LexicalInfo _lexicalInfo = LexicalInfo.Empty;
		Dictionary<object, object> _annotations;

		protected Node()
		{
		}

		protected Node(LexicalInfo lexicalInfo)
		{
			_lexicalInfo = lexicalInfo ?? LexicalInfo.Empty;
		}

		public LexicalInfo LexicalInfo
		{
			get { return _lexicalInfo; }
			set { _lexicalInfo = value ?? LexicalInfo.Empty; }
		}

		public Node ParentNode { get; internal set; }

		public virtual NodeType NodeType
		{
			get { return NodeType.Other; }
		}

		// Annotations: values the compiler's steps hang on a node.
		public object this[object key]
		{
			get
			{
				object value;
				return _annotations != null && _annotations.TryGetValue(key, out value) ? value : null;
			}
			set
			{
				if (_annotations == null)
					_annotations = new Dictionary<object, object>();
				_annotations[key] = value;
			}
		}

		// Makes this node the parent of child (a node lifted twice keeps its first parent).
		internal T Adopt<T>(T child) where T : Node
		{
			// A child that already has a parent keeps it here, so putting a node under a second
			// parent leaves its ParentNode on the first. Boo's node setters give the child the new
			// parent each time.
			if (child != null && child.ParentNode == null)
				child.ParentNode = this;
			return child;
		}

		// Makes this node the owner of a collection and of the nodes in it.
		internal C Owned<C>(C collection) where C : IOwnedCollection
		{
			collection.SetParent(this);
			return collection;
		}

		public virtual void Accept(IAstVisitor visitor)
		{
			visitor.Visit(this);
		}

		// A deep copy: the parts and collections are copied too, and the copy has no parent.
		public Node CloneNode()
		{
			Node copy = (Node)MemberwiseClone();
			copy.ParentNode = null;
			if (_annotations != null)
				copy._annotations = new Dictionary<object, object>(_annotations);
			for (Type t = GetType(); t != typeof(Node); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object part = f.GetValue(this);
					if (part is Node)
						f.SetValue(copy, copy.Adopt(((Node)part).CloneNode()));
					else if (part is IOwnedCollection)
						f.SetValue(copy, copy.Owned(((IOwnedCollection)part).Clone()));
				}
			return copy;
		}

		// A statement prints with its modifier (`yield while cond`).
		public string ToCodeString()
		{
			CodeWriter w = new CodeWriter();
			if (this is Statement)
				((Statement)this).WriteLine(w);
			else
				Write(w);
			return w.ToString().TrimEnd('\n');
		}

		public override string ToString()
		{
			return ToCodeString();
		}

		internal abstract void Write(CodeWriter w);
	}

	// Writes nodes as Boo-like code.
	internal class CodeWriter
	{
		readonly StringBuilder _sb = new StringBuilder();
		int _indent;
		bool _lineStart = true;

		public void Text(string s)
		{
			if (_lineStart)
			{
				_sb.Append('\t', _indent);
				_lineStart = false;
			}
			_sb.Append(s);
		}

		public void Node(Node node)
		{
			if (node == null)
				Text("?");
			else
				node.Write(this);
		}

		public void List<T>(IEnumerable<T> nodes, string separator) where T : Node
		{
			bool first = true;
			foreach (T node in nodes)
			{
				if (!first)
					Text(separator);
				Node(node);
				first = false;
			}
		}

		public void In()
		{
			_indent++;
		}

		public void Out()
		{
			_indent--;
		}

		public bool AtLineStart
		{
			get { return _lineStart; }
		}

		public void Line()
		{
			_sb.Append('\n');
			_lineStart = true;
		}

		// A block's statements, one a line, one level in.
		public void Indented(Block block)
		{
			Line();
			_indent++;
			int before = _sb.Length;
			if (block != null)
				block.WriteStatements(this);
			if (_sb.Length == before)
			{
				Text("pass");
				Line();
			}
			_indent--;
		}

		public void Type(TypeReference type)
		{
			if (type != null)
			{
				Text(" as ");
				Node(type);
			}
		}

		public override string ToString()
		{
			return _sb.ToString();
		}
	}

	internal interface IOwnedCollection
	{
		void SetParent(Node parent);
		IOwnedCollection Clone();
	}

	/// <summary>
	/// Boo's NodeCollection also offers Insert, Remove, Replace, Clear and Contains. This stub has
	/// only adding, indexing, copying to an array and enumeration.
	/// </summary>
	public class NodeCollection<T> : IEnumerable<T>, ICollection, IOwnedCollection where T : Node
	{
		List<T> _items = new List<T>();
		internal Node Parent;

		public int Count
		{
			get { return _items.Count; }
		}

		public T this[int index]
		{
			get { return _items[index]; }
			set { _items[index] = Owned(value); }
		}

		public void Add(T item)
		{
			_items.Add(Owned(item));
		}

		public void AddRange(IEnumerable<T> items)
		{
			foreach (T item in items)
				Add(item);
		}

		public bool IsEmpty
		{
			get { return _items.Count == 0; }
		}

		public T[] ToArray()
		{
			return _items.ToArray();
		}

		void ICollection.CopyTo(Array array, int index)
		{
			((ICollection)_items).CopyTo(array, index);
		}

		bool ICollection.IsSynchronized
		{
			get { return false; }
		}

		object ICollection.SyncRoot
		{
			get { return this; }
		}

		void IOwnedCollection.SetParent(Node parent)
		{
			Parent = parent;
			foreach (T item in _items)
				parent.Adopt(item);
		}

		IOwnedCollection IOwnedCollection.Clone()
		{
			NodeCollection<T> copy = (NodeCollection<T>)MemberwiseClone();
			copy.Parent = null;
			copy._items = new List<T>();
			foreach (T item in _items)
				copy._items.Add((T)item.CloneNode());
			return copy;
		}

		T Owned(T item)
		{
			return Parent != null ? Parent.Adopt(item) : item;
		}

		public IEnumerator<T> GetEnumerator()
		{
			return _items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		internal static C Fill<C>(C collection, IEnumerable<T> items) where C : NodeCollection<T>
		{
			if (items != null)
				foreach (T item in items)
					collection.Add(item);
			return collection;
		}
	}

	public class ExpressionCollection : NodeCollection<Expression>
	{
		public static ExpressionCollection FromArray(params Expression[] items)
		{
			return Fill(new ExpressionCollection(), items);
		}
	}

	public class StatementCollection : NodeCollection<Statement>
	{
		public static StatementCollection FromArray(params Statement[] items)
		{
			return Fill(new StatementCollection(), items);
		}
	}

	public class TypeReferenceCollection : NodeCollection<TypeReference>
	{
		public static TypeReferenceCollection FromArray(params TypeReference[] items)
		{
			return Fill(new TypeReferenceCollection(), items);
		}
	}

	public class ParameterDeclarationCollection : NodeCollection<ParameterDeclaration>
	{
		// True when the last parameter takes the rest of the arguments (*args).
		public bool HasParamArray { get; set; }

		public static ParameterDeclarationCollection FromArray(params ParameterDeclaration[] items)
		{
			return Fill(new ParameterDeclarationCollection(), items);
		}

		public static ParameterDeclarationCollection FromArray(bool hasParamArray, params ParameterDeclaration[] items)
		{
			ParameterDeclarationCollection c = Fill(new ParameterDeclarationCollection(), items);
			c.HasParamArray = hasParamArray;
			return c;
		}
	}

	public class TypeMemberCollection : NodeCollection<TypeMember>
	{
		public static TypeMemberCollection FromArray(params TypeMember[] items)
		{
			return Fill(new TypeMemberCollection(), items);
		}

		// Members given loosely: a member, a collection of them, or a block of lifted members.
		public static TypeMemberCollection FromArray(params object[] items)
		{
			TypeMemberCollection c = new TypeMemberCollection();
			foreach (object item in items)
			{
				if (item is TypeMember)
					c.Add((TypeMember)item);
				else if (item is IEnumerable<TypeMember>)
					c.AddRange((IEnumerable<TypeMember>)item);
				else if (item is Block)
					c.AddRange(TypeMember.Lift((Block)item));
				else if (item != null)
					throw new ArgumentException("not a type member: " + item.GetType().Name);
			}
			return c;
		}
	}

	public class SliceCollection : NodeCollection<Slice>
	{
		public static SliceCollection FromArray(params Slice[] items)
		{
			return Fill(new SliceCollection(), items);
		}
	}

	public class ExceptionHandlerCollection : NodeCollection<ExceptionHandler>
	{
		public static ExceptionHandlerCollection FromArray(params ExceptionHandler[] items)
		{
			return Fill(new ExceptionHandlerCollection(), items);
		}
	}

	public class ModuleCollection : NodeCollection<Module>
	{
	}

	public class ExpressionPairCollection : NodeCollection<ExpressionPair>
	{
	}

	// ---- Expressions ----

	public abstract class Expression : Node
	{
		protected Expression()
		{
		}

		protected Expression(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
		}

		public static Expression Lift(Expression e)
		{
			return e;
		}

		public static Expression Lift(string s)
		{
			return new StringLiteralExpression(s);
		}

		public static Expression Lift(int i)
		{
			return new IntegerLiteralExpression(i);
		}

		public static Expression Lift(long i)
		{
			return new IntegerLiteralExpression(i);
		}

		public static Expression Lift(bool b)
		{
			return new BoolLiteralExpression(b);
		}

		public static Expression Lift(double d)
		{
			return new DoubleLiteralExpression(d);
		}

		// A value held loosely (as object): lifted by what it is.
		public static Expression Lift(object o)
		{
			if (o == null || o is Expression)
				return (Expression)o;
			if (o is string)
				return Lift((string)o);
			if (o is int || o is long)
				return Lift(Convert.ToInt64(o));
			if (o is bool)
				return Lift((bool)o);
			if (o is float || o is double)
				return Lift(Convert.ToDouble(o));
			if (o is TypeReference)
				return Lift((TypeReference)o);
			throw new ArgumentException("can't lift " + o.GetType().Name);
		}

		// A type given as a value reads as a reference to its name.
		public static Expression Lift(TypeReference t)
		{
			return new ReferenceExpression(t.ToCodeString());
		}
	}

	public class ReferenceExpression : Expression
	{
		public ReferenceExpression()
		{
		}

		public ReferenceExpression(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
		}

		public ReferenceExpression(string name)
		{
			Name = name;
		}

		public ReferenceExpression(LexicalInfo lexicalInfo, string name) : base(lexicalInfo)
		{
			Name = name;
		}

		public string Name { get; set; }

		internal override void Write(CodeWriter w)
		{
			w.Text(Name);
		}
	}

	public class MemberReferenceExpression : ReferenceExpression
	{
		Expression _target;

		public MemberReferenceExpression()
		{
		}

		public MemberReferenceExpression(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
		}

		public MemberReferenceExpression(Expression target, string name)
		{
			Target = target;
			Name = name;
		}

		public MemberReferenceExpression(LexicalInfo lexicalInfo, Expression target, string name) : base(lexicalInfo)
		{
			Target = target;
			Name = name;
		}

		public Expression Target
		{
			get { return _target; }
			set { _target = Adopt(value); }
		}

		internal override void Write(CodeWriter w)
		{
			w.Node(Target);
			w.Text("." + Name);
		}
	}

	public class GenericReferenceExpression : Expression
	{
		Expression _target;
		TypeReferenceCollection _genericArguments = new TypeReferenceCollection();

		public GenericReferenceExpression()
		{
		}

		public GenericReferenceExpression(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
		}

		public Expression Target
		{
			get { return _target; }
			set { _target = Adopt(value); }
		}

		public TypeReferenceCollection GenericArguments
		{
			get { return _genericArguments; }
			set { _genericArguments = Owned(value ?? new TypeReferenceCollection()); }
		}

		internal override void Write(CodeWriter w)
		{
			w.Node(Target);
			w.Text("[of ");
			w.List(GenericArguments, ", ");
			w.Text("]");
		}
	}

	public class MethodInvocationExpression : Expression
	{
		Expression _target;
		ExpressionCollection _arguments;
		ExpressionPairCollection _namedArguments;

		public MethodInvocationExpression()
		{
			Arguments = null;
			NamedArguments = null;
		}

		public MethodInvocationExpression(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
			Arguments = null;
			NamedArguments = null;
		}

		public MethodInvocationExpression(Expression target) : this()
		{
			Target = target;
		}

		public MethodInvocationExpression(Expression target, params Expression[] arguments) : this()
		{
			Target = target;
			Arguments = ExpressionCollection.FromArray(arguments);
		}

		public Expression Target
		{
			get { return _target; }
			set { _target = Adopt(value); }
		}

		public ExpressionCollection Arguments
		{
			get { return _arguments; }
			set { _arguments = Owned(value ?? new ExpressionCollection()); }
		}

		// Keyword arguments (name: value).
		public ExpressionPairCollection NamedArguments
		{
			get { return _namedArguments; }
			set { _namedArguments = Owned(value ?? new ExpressionPairCollection()); }
		}

		internal override void Write(CodeWriter w)
		{
			w.Node(Target);
			w.Text("(");
			w.List(Arguments, ", ");
			if (Arguments.Count > 0 && NamedArguments.Count > 0)
				w.Text(", ");
			w.List(NamedArguments, ", ");
			w.Text(")");
		}
	}

	public enum BinaryOperatorType
	{
		None, Addition, Subtraction, Multiply, Division, Modulus, Exponentiation,
		LessThan, LessThanOrEqual, GreaterThan, GreaterThanOrEqual, Equality, Inequality,
		Match, NotMatch, Assign, InPlaceAddition, InPlaceSubtraction, InPlaceMultiply, InPlaceDivision,
		ReferenceEquality, ReferenceInequality, TypeTest, Member, NotMember, Or, And,
		BitwiseOr, BitwiseAnd, ExclusiveOr, ShiftLeft, ShiftRight
	}

	public class BinaryExpression : Expression
	{
		Expression _left;
		Expression _right;

		public BinaryExpression()
		{
		}

		public BinaryExpression(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
		}

		public BinaryExpression(BinaryOperatorType op, Expression left, Expression right)
		{
			Operator = op;
			Left = left;
			Right = right;
		}

		public BinaryExpression(LexicalInfo lexicalInfo, BinaryOperatorType op, Expression left, Expression right) : base(lexicalInfo)
		{
			Operator = op;
			Left = left;
			Right = right;
		}

		public BinaryOperatorType Operator { get; set; }

		public Expression Left
		{
			get { return _left; }
			set { _left = Adopt(value); }
		}

		public Expression Right
		{
			get { return _right; }
			set { _right = Adopt(value); }
		}

		internal static string OperatorText(BinaryOperatorType op)
		{
			switch (op)
			{
				case BinaryOperatorType.Addition: return "+";
				case BinaryOperatorType.Subtraction: return "-";
				case BinaryOperatorType.Multiply: return "*";
				case BinaryOperatorType.Division: return "/";
				case BinaryOperatorType.Modulus: return "%";
				case BinaryOperatorType.Exponentiation: return "**";
				case BinaryOperatorType.LessThan: return "<";
				case BinaryOperatorType.LessThanOrEqual: return "<=";
				case BinaryOperatorType.GreaterThan: return ">";
				case BinaryOperatorType.GreaterThanOrEqual: return ">=";
				case BinaryOperatorType.Equality: return "==";
				case BinaryOperatorType.Inequality: return "!=";
				case BinaryOperatorType.Match: return "=~";
				case BinaryOperatorType.NotMatch: return "!~";
				case BinaryOperatorType.Assign: return "=";
				case BinaryOperatorType.InPlaceAddition: return "+=";
				case BinaryOperatorType.InPlaceSubtraction: return "-=";
				case BinaryOperatorType.InPlaceMultiply: return "*=";
				case BinaryOperatorType.InPlaceDivision: return "/=";
				case BinaryOperatorType.ReferenceEquality: return "is";
				case BinaryOperatorType.ReferenceInequality: return "is not";
				case BinaryOperatorType.TypeTest: return "isa";
				case BinaryOperatorType.Member: return "in";
				case BinaryOperatorType.NotMember: return "not in";
				case BinaryOperatorType.Or: return "or";
				case BinaryOperatorType.And: return "and";
				case BinaryOperatorType.BitwiseOr: return "|";
				case BinaryOperatorType.BitwiseAnd: return "&";
				case BinaryOperatorType.ExclusiveOr: return "^";
				case BinaryOperatorType.ShiftLeft: return "<<";
				case BinaryOperatorType.ShiftRight: return ">>";
			}
			return op.ToString();
		}

		internal override void Write(CodeWriter w)
		{
			bool assign = Operator == BinaryOperatorType.Assign || Operator.ToString().StartsWith("InPlace");
			if (!assign && !(ParentNode is ExpressionStatement))
				w.Text("(");
			w.Node(Left);
			w.Text(" " + OperatorText(Operator) + " ");
			w.Node(Right);
			if (!assign && !(ParentNode is ExpressionStatement))
				w.Text(")");
		}
	}

	public enum UnaryOperatorType
	{
		None, UnaryNegation, Increment, Decrement, PostIncrement, PostDecrement, LogicalNot, Explode, OnesComplement
	}

	public class UnaryExpression : Expression
	{
		Expression _operand;

		public UnaryExpression()
		{
		}

		public UnaryExpression(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
		}

		public UnaryExpression(UnaryOperatorType op, Expression operand)
		{
			Operator = op;
			Operand = operand;
		}

		public UnaryOperatorType Operator { get; set; }

		public Expression Operand
		{
			get { return _operand; }
			set { _operand = Adopt(value); }
		}

		internal override void Write(CodeWriter w)
		{
			switch (Operator)
			{
				case UnaryOperatorType.LogicalNot: w.Text("not "); w.Node(Operand); break;
				case UnaryOperatorType.UnaryNegation: w.Text("-"); w.Node(Operand); break;
				case UnaryOperatorType.Increment: w.Text("++"); w.Node(Operand); break;
				case UnaryOperatorType.Decrement: w.Text("--"); w.Node(Operand); break;
				case UnaryOperatorType.PostIncrement: w.Node(Operand); w.Text("++"); break;
				case UnaryOperatorType.PostDecrement: w.Node(Operand); w.Text("--"); break;
				case UnaryOperatorType.Explode: w.Text("*"); w.Node(Operand); break;
				case UnaryOperatorType.OnesComplement: w.Text("~"); w.Node(Operand); break;
				default: w.Node(Operand); break;
			}
		}
	}

	public abstract class LiteralExpression : Expression
	{
		protected LiteralExpression()
		{
		}

		protected LiteralExpression(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
		}
	}

	public class StringLiteralExpression : LiteralExpression
	{
		public StringLiteralExpression()
		{
		}

		public StringLiteralExpression(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
		}

		public StringLiteralExpression(string value)
		{
			Value = value;
		}

		public StringLiteralExpression(LexicalInfo lexicalInfo, string value) : base(lexicalInfo)
		{
			Value = value;
		}

		public string Value { get; set; }

		internal override void Write(CodeWriter w)
		{
			w.Text("'" + (Value ?? "").Replace("\\", "\\\\").Replace("'", "\\'").Replace("\n", "\\n") + "'");
		}
	}

	public class IntegerLiteralExpression : LiteralExpression
	{
		public IntegerLiteralExpression()
		{
		}

		public IntegerLiteralExpression(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
		}

		public IntegerLiteralExpression(long value)
		{
			Value = value;
		}

		public IntegerLiteralExpression(LexicalInfo lexicalInfo, long value, bool isLong) : base(lexicalInfo)
		{
			Value = value;
			IsLong = isLong;
		}

		public long Value { get; set; }
		public bool IsLong { get; set; }

		internal override void Write(CodeWriter w)
		{
			w.Text(Value.ToString(System.Globalization.CultureInfo.InvariantCulture) + (IsLong ? "L" : ""));
		}
	}

	public class DoubleLiteralExpression : LiteralExpression
	{
		public DoubleLiteralExpression()
		{
		}

		public DoubleLiteralExpression(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
		}

		public DoubleLiteralExpression(double value)
		{
			Value = value;
		}

		public double Value { get; set; }
		public bool IsSingle { get; set; }

		internal override void Write(CodeWriter w)
		{
			string s = Value.ToString("R", System.Globalization.CultureInfo.InvariantCulture);
			if (s.IndexOf('.') < 0 && s.IndexOf('E') < 0)
				s += ".0";
			w.Text(s + (IsSingle ? "F" : ""));
		}
	}

	public class BoolLiteralExpression : LiteralExpression
	{
		public BoolLiteralExpression()
		{
		}

		public BoolLiteralExpression(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
		}

		public BoolLiteralExpression(bool value)
		{
			Value = value;
		}

		public bool Value { get; set; }

		internal override void Write(CodeWriter w)
		{
			w.Text(Value ? "true" : "false");
		}
	}

	public class NullLiteralExpression : LiteralExpression
	{
		public NullLiteralExpression()
		{
		}

		public NullLiteralExpression(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
		}

		internal override void Write(CodeWriter w)
		{
			w.Text("null");
		}
	}

	public class SelfLiteralExpression : LiteralExpression
	{
		public SelfLiteralExpression()
		{
		}

		public SelfLiteralExpression(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
		}

		internal override void Write(CodeWriter w)
		{
			w.Text("self");
		}
	}

	// An anonymous function: def (params) as ReturnType: body
	public class BlockExpression : Expression
	{
		ParameterDeclarationCollection _parameters;
		TypeReference _returnType;
		Block _body;

		public BlockExpression()
		{
			Parameters = null;
			Body = null;
		}

		public BlockExpression(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
			Parameters = null;
			Body = null;
		}

		public ParameterDeclarationCollection Parameters
		{
			get { return _parameters; }
			set { _parameters = Owned(value ?? new ParameterDeclarationCollection()); }
		}

		public TypeReference ReturnType
		{
			get { return _returnType; }
			set { _returnType = Adopt(value); }
		}

		public Block Body
		{
			get { return _body; }
			set { _body = Adopt(value ?? new Block()); }
		}

		internal override void Write(CodeWriter w)
		{
			w.Text("def (");
			w.List(Parameters, ", ");
			w.Text(")");
			w.Type(ReturnType);
			w.Text(":");
			w.Indented(Body);
		}
	}

	public class Slice : Node
	{
		Expression _begin;
		Expression _end;
		Expression _step;

		public Slice()
		{
		}

		public Slice(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
		}

		public Slice(Expression begin)
		{
			Begin = begin;
		}

		public Expression Begin
		{
			get { return _begin; }
			set { _begin = Adopt(value); }
		}

		public Expression End
		{
			get { return _end; }
			set { _end = Adopt(value); }
		}

		public Expression Step
		{
			get { return _step; }
			set { _step = Adopt(value); }
		}

		internal override void Write(CodeWriter w)
		{
			if (Begin != null)
				w.Node(Begin);
			if (End != null)
			{
				w.Text(":");
				w.Node(End);
			}
			if (Step != null)
			{
				w.Text(":");
				w.Node(Step);
			}
		}
	}

	public class SlicingExpression : Expression
	{
		Expression _target;
		SliceCollection _indices;

		public SlicingExpression()
		{
			Indices = null;
		}

		public SlicingExpression(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
			Indices = null;
		}

		public Expression Target
		{
			get { return _target; }
			set { _target = Adopt(value); }
		}

		public SliceCollection Indices
		{
			get { return _indices; }
			set { _indices = Owned(value ?? new SliceCollection()); }
		}

		internal override void Write(CodeWriter w)
		{
			w.Node(Target);
			w.Text("[");
			w.List(Indices, ", ");
			w.Text("]");
		}
	}

	public class CastExpression : Expression
	{
		Expression _target;
		TypeReference _type;

		public CastExpression()
		{
		}

		public CastExpression(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
		}

		public Expression Target
		{
			get { return _target; }
			set { _target = Adopt(value); }
		}

		public TypeReference Type
		{
			get { return _type; }
			set { _type = Adopt(value); }
		}

		internal override void Write(CodeWriter w)
		{
			w.Text("(");
			w.Node(Target);
			w.Text(" cast ");
			w.Node(Type);
			w.Text(")");
		}
	}

	public class TryCastExpression : Expression
	{
		Expression _target;
		TypeReference _type;

		public TryCastExpression()
		{
		}

		public TryCastExpression(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
		}

		public Expression Target
		{
			get { return _target; }
			set { _target = Adopt(value); }
		}

		public TypeReference Type
		{
			get { return _type; }
			set { _type = Adopt(value); }
		}

		internal override void Write(CodeWriter w)
		{
			w.Text("(");
			w.Node(Target);
			w.Text(" as ");
			w.Node(Type);
			w.Text(")");
		}
	}

	// A string with embedded values: "text $(value) text".
	public class ExpressionInterpolationExpression : Expression
	{
		ExpressionCollection _expressions;

		public ExpressionInterpolationExpression()
		{
			Expressions = null;
		}

		public ExpressionInterpolationExpression(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
			Expressions = null;
		}

		public ExpressionCollection Expressions
		{
			get { return _expressions; }
			set { _expressions = Owned(value ?? new ExpressionCollection()); }
		}

		internal override void Write(CodeWriter w)
		{
			w.Text("\"");
			foreach (Expression e in Expressions)
			{
				StringLiteralExpression s = e as StringLiteralExpression;
				if (s != null)
					w.Text(s.Value);
				else
				{
					w.Text("$(");
					w.Node(e);
					w.Text(")");
				}
			}
			w.Text("\"");
		}
	}

	public class ExpressionPair : Node
	{
		Expression _first;
		Expression _second;

		public ExpressionPair()
		{
		}

		public ExpressionPair(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
		}

		public ExpressionPair(Expression first, Expression second)
		{
			First = first;
			Second = second;
		}

		public Expression First
		{
			get { return _first; }
			set { _first = Adopt(value); }
		}

		public Expression Second
		{
			get { return _second; }
			set { _second = Adopt(value); }
		}

		internal override void Write(CodeWriter w)
		{
			w.Node(First);
			w.Text(": ");
			w.Node(Second);
		}
	}

	// ---- Statements ----

	public enum StatementModifierType
	{
		None, If, Unless, While
	}

	// A trailing condition: `stmt if cond`, `stmt while cond`.
	public class StatementModifier : Node
	{
		Expression _condition;

		public StatementModifier()
		{
		}

		public StatementModifier(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
		}

		public StatementModifier(StatementModifierType type, Expression condition)
		{
			Type = type;
			Condition = condition;
		}

		public StatementModifierType Type { get; set; }

		public Expression Condition
		{
			get { return _condition; }
			set { _condition = Adopt(value); }
		}

		internal override void Write(CodeWriter w)
		{
			w.Text(" " + Type.ToString().ToLowerInvariant() + " ");
			w.Node(Condition);
		}
	}

	public abstract class Statement : Node
	{
		StatementModifier _modifier;

		protected Statement()
		{
		}

		protected Statement(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
		}

		public StatementModifier Modifier
		{
			get { return _modifier; }
			set { _modifier = Adopt(value); }
		}

		public static Statement Lift(Statement s)
		{
			return s;
		}

		public static Statement Lift(Expression e)
		{
			return e == null ? null : new ExpressionStatement(e);
		}

		// A statement with its modifier, on its own line(s).
		internal void WriteLine(CodeWriter w)
		{
			Write(w);
			if (Modifier != null)
				Modifier.Write(w);
			if (!(this is Block) && !w.AtLineStart)
				w.Line();
		}

		// Statements that end with an indented block have already ended their line.
		internal virtual bool EndsWithBlock
		{
			get { return false; }
		}
	}

	public class ExpressionStatement : Statement
	{
		Expression _expression;

		public ExpressionStatement()
		{
		}

		public ExpressionStatement(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
		}

		public ExpressionStatement(Expression expression)
		{
			Expression = expression;
		}

		public Expression Expression
		{
			get { return _expression; }
			set { _expression = Adopt(value); }
		}

		internal override void Write(CodeWriter w)
		{
			w.Node(Expression);
		}
	}

	public class Block : Statement
	{
		StatementCollection _statements;

		public Block()
		{
			Statements = null;
		}

		public Block(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
			Statements = null;
		}

		public StatementCollection Statements
		{
			get { return _statements; }
			set { _statements = Owned(value ?? new StatementCollection()); }
		}

		public bool IsEmpty
		{
			get { return Statements.Count == 0; }
		}

		public void Add(Statement statement)
		{
			Statements.Add(statement);
		}

		public void Add(Expression expression)
		{
			Statements.Add(new ExpressionStatement(expression));
		}

		internal void WriteStatements(CodeWriter w)
		{
			foreach (Statement s in Statements)
			{
				if (s is Block)
					((Block)s).WriteStatements(w);
				else
					s.WriteLine(w);
			}
		}

		internal override void Write(CodeWriter w)
		{
			WriteStatements(w);
		}
	}

	// A macro use as the parser gives it: name arguments: body
	public class MacroStatement : Statement
	{
		ExpressionCollection _arguments;
		Block _body;

		public MacroStatement()
		{
			Arguments = null;
			Body = null;
		}

		public MacroStatement(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
			Arguments = null;
			Body = null;
		}

		public MacroStatement(string name) : this()
		{
			Name = name;
		}

		public string Name { get; set; }

		public ExpressionCollection Arguments
		{
			get { return _arguments; }
			set { _arguments = Owned(value ?? new ExpressionCollection()); }
		}

		public Block Body
		{
			get { return _body; }
			set { _body = Adopt(value ?? new Block()); }
		}

		// The body under the name the older macro code uses.
		public Block Block
		{
			get { return Body; }
			set { Body = value; }
		}

		// The nearest macro above this one with that name, or null.
		public MacroStatement GetParentMacroByName(string name)
		{
			for (Node n = ParentNode; n != null; n = n.ParentNode)
			{
				MacroStatement m = n as MacroStatement;
				if (m != null && string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase))
					return m;
			}
			return null;
		}

		internal override bool EndsWithBlock
		{
			get { return Body.Statements.Count > 0; }
		}

		internal override void Write(CodeWriter w)
		{
			w.Text(Name);
			if (Arguments.Count > 0)
			{
				w.Text(" ");
				w.List(Arguments, ", ");
			}
			if (Body.Statements.Count > 0)
			{
				w.Text(":");
				w.Indented(Body);
			}
		}
	}

	public abstract class ConditionalStatement : Statement
	{
		Expression _condition;

		protected ConditionalStatement()
		{
		}

		protected ConditionalStatement(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
		}

		public Expression Condition
		{
			get { return _condition; }
			set { _condition = Adopt(value); }
		}

		internal override bool EndsWithBlock
		{
			get { return true; }
		}
	}

	public class IfStatement : ConditionalStatement
	{
		Block _trueBlock;
		Block _falseBlock;

		public IfStatement()
		{
		}

		public IfStatement(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
		}

		public IfStatement(Expression condition, Block trueBlock, Block falseBlock)
		{
			Condition = condition;
			TrueBlock = trueBlock;
			FalseBlock = falseBlock;
		}

		public Block TrueBlock
		{
			get { return _trueBlock; }
			set { _trueBlock = Adopt(value); }
		}

		public Block FalseBlock
		{
			get { return _falseBlock; }
			set { _falseBlock = Adopt(value); }
		}

		internal override void Write(CodeWriter w)
		{
			w.Text("if ");
			w.Node(Condition);
			w.Text(":");
			w.Indented(TrueBlock);
			if (FalseBlock != null)
			{
				w.Text("else:");
				w.Indented(FalseBlock);
			}
		}
	}

	public class WhileStatement : ConditionalStatement
	{
		Block _block;

		public WhileStatement()
		{
			Block = null;
		}

		public WhileStatement(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
			Block = null;
		}

		public Block Block
		{
			get { return _block; }
			set { _block = Adopt(value ?? new Block()); }
		}

		internal override void Write(CodeWriter w)
		{
			w.Text("while ");
			w.Node(Condition);
			w.Text(":");
			w.Indented(Block);
		}
	}

	public class ReturnStatement : Statement
	{
		Expression _expression;

		public ReturnStatement()
		{
		}

		public ReturnStatement(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
		}

		public ReturnStatement(Expression expression)
		{
			Expression = expression;
		}

		public Expression Expression
		{
			get { return _expression; }
			set { _expression = Adopt(value); }
		}

		internal override void Write(CodeWriter w)
		{
			w.Text("return");
			if (Expression != null)
			{
				w.Text(" ");
				w.Node(Expression);
			}
		}
	}

	public class YieldStatement : Statement
	{
		Expression _expression;

		public YieldStatement()
		{
		}

		public YieldStatement(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
		}

		public YieldStatement(Expression expression)
		{
			Expression = expression;
		}

		public Expression Expression
		{
			get { return _expression; }
			set { _expression = Adopt(value); }
		}

		internal override void Write(CodeWriter w)
		{
			w.Text("yield");
			if (Expression != null)
			{
				w.Text(" ");
				w.Node(Expression);
			}
		}
	}

	public class RaiseStatement : Statement
	{
		Expression _exception;

		public RaiseStatement()
		{
		}

		public RaiseStatement(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
		}

		public Expression Exception
		{
			get { return _exception; }
			set { _exception = Adopt(value); }
		}

		internal override void Write(CodeWriter w)
		{
			w.Text("raise");
			if (Exception != null)
			{
				w.Text(" ");
				w.Node(Exception);
			}
		}
	}

	public class BreakStatement : Statement
	{
		public BreakStatement()
		{
		}

		public BreakStatement(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
		}

		internal override void Write(CodeWriter w)
		{
			w.Text("break");
		}
	}

	// A local name with its type: name as Type.
	public class Declaration : Node
	{
		TypeReference _type;

		public Declaration()
		{
		}

		public Declaration(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
		}

		public Declaration(string name, TypeReference type)
		{
			Name = name;
			Type = type;
		}

		public string Name { get; set; }

		public TypeReference Type
		{
			get { return _type; }
			set { _type = Adopt(value); }
		}

		internal override void Write(CodeWriter w)
		{
			w.Text(Name);
			w.Type(Type);
		}
	}

	public class DeclarationStatement : Statement
	{
		Declaration _declaration;
		Expression _initializer;

		public DeclarationStatement()
		{
		}

		public DeclarationStatement(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
		}

		public Declaration Declaration
		{
			get { return _declaration; }
			set { _declaration = Adopt(value); }
		}

		public Expression Initializer
		{
			get { return _initializer; }
			set { _initializer = Adopt(value); }
		}

		internal override void Write(CodeWriter w)
		{
			w.Node(Declaration);
			if (Initializer != null)
			{
				w.Text(" = ");
				w.Node(Initializer);
			}
		}
	}

	[Flags]
	public enum ExceptionHandlerFlags
	{
		None = 0, Anonymous = 1, Untyped = 2, Filter = 4
	}

	public class ExceptionHandler : Node
	{
		Declaration _declaration;
		Block _block;

		public ExceptionHandler()
		{
			Block = null;
		}

		public ExceptionHandler(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
			Block = null;
		}

		public Declaration Declaration
		{
			get { return _declaration; }
			set { _declaration = Adopt(value); }
		}

		public Block Block
		{
			get { return _block; }
			set { _block = Adopt(value ?? new Block()); }
		}

		public ExceptionHandlerFlags Flags { get; set; }

		internal override void Write(CodeWriter w)
		{
			w.Text("except");
			if (Declaration != null && (Flags & ExceptionHandlerFlags.Anonymous) == 0)
			{
				w.Text(" ");
				w.Node(Declaration);
			}
			w.Text(":");
			w.Indented(Block);
		}
	}

	public class TryStatement : Statement
	{
		Block _protectedBlock;
		ExceptionHandlerCollection _exceptionHandlers;
		Block _ensureBlock;

		public TryStatement()
		{
			ProtectedBlock = null;
			ExceptionHandlers = null;
		}

		public TryStatement(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
			ProtectedBlock = null;
			ExceptionHandlers = null;
		}

		public Block ProtectedBlock
		{
			get { return _protectedBlock; }
			set { _protectedBlock = Adopt(value ?? new Block()); }
		}

		public ExceptionHandlerCollection ExceptionHandlers
		{
			get { return _exceptionHandlers; }
			set { _exceptionHandlers = Owned(value ?? new ExceptionHandlerCollection()); }
		}

		public Block EnsureBlock
		{
			get { return _ensureBlock; }
			set { _ensureBlock = Adopt(value); }
		}

		internal override bool EndsWithBlock
		{
			get { return true; }
		}

		internal override void Write(CodeWriter w)
		{
			w.Text("try:");
			w.Indented(ProtectedBlock);
			foreach (ExceptionHandler h in ExceptionHandlers)
				w.Node(h);
			if (EnsureBlock != null)
			{
				w.Text("ensure:");
				w.Indented(EnsureBlock);
			}
		}
	}

	// ---- Type references ----

	public abstract class TypeReference : Node
	{
		protected TypeReference()
		{
		}

		protected TypeReference(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
		}

		public bool IsPointer { get; set; }

		public static TypeReference Lift(TypeReference t)
		{
			return t;
		}

		public static TypeReference Lift(string name)
		{
			return new SimpleTypeReference(name);
		}

		// A name in the code used as a type: A.B gives the type A.B.
		public static TypeReference Lift(Expression e)
		{
			return new SimpleTypeReference(e.ToCodeString());
		}
	}

	public class SimpleTypeReference : TypeReference
	{
		public SimpleTypeReference()
		{
		}

		public SimpleTypeReference(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
		}

		public SimpleTypeReference(string name)
		{
			Name = name;
		}

		public SimpleTypeReference(LexicalInfo lexicalInfo, string name) : base(lexicalInfo)
		{
			Name = name;
		}

		public string Name { get; set; }

		internal override void Write(CodeWriter w)
		{
			w.Text(Name + (IsPointer ? "*" : ""));
		}
	}

	public class GenericTypeReference : SimpleTypeReference
	{
		TypeReferenceCollection _genericArguments;

		public GenericTypeReference()
		{
			GenericArguments = null;
		}

		public GenericTypeReference(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
			GenericArguments = null;
		}

		public TypeReferenceCollection GenericArguments
		{
			get { return _genericArguments; }
			set { _genericArguments = Owned(value ?? new TypeReferenceCollection()); }
		}

		internal override void Write(CodeWriter w)
		{
			w.Text(Name + "[of ");
			w.List(GenericArguments, ", ");
			w.Text("]");
		}
	}

	public class ArrayTypeReference : TypeReference
	{
		TypeReference _elementType;

		public ArrayTypeReference()
		{
		}

		public ArrayTypeReference(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
		}

		public TypeReference ElementType
		{
			get { return _elementType; }
			set { _elementType = Adopt(value); }
		}

		public IntegerLiteralExpression Rank { get; set; }

		internal override void Write(CodeWriter w)
		{
			w.Text("(");
			w.Node(ElementType);
			w.Text(")");
		}
	}

	// The type of a function value: callable(params) as ReturnType
	public class CallableTypeReference : TypeReference
	{
		ParameterDeclarationCollection _parameters;
		TypeReference _returnType;

		public CallableTypeReference()
		{
			Parameters = null;
		}

		public CallableTypeReference(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
			Parameters = null;
		}

		public ParameterDeclarationCollection Parameters
		{
			get { return _parameters; }
			set { _parameters = Owned(value ?? new ParameterDeclarationCollection()); }
		}

		public TypeReference ReturnType
		{
			get { return _returnType; }
			set { _returnType = Adopt(value); }
		}

		internal override void Write(CodeWriter w)
		{
			w.Text("callable(");
			w.List(Parameters, ", ");
			w.Text(")");
			w.Type(ReturnType);
		}
	}

	public class ParameterDeclaration : Node
	{
		TypeReference _type;

		public ParameterDeclaration()
		{
		}

		public ParameterDeclaration(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
		}

		public ParameterDeclaration(string name, TypeReference type)
		{
			Name = name;
			Type = type;
		}

		public string Name { get; set; }

		public TypeReference Type
		{
			get { return _type; }
			set { _type = Adopt(value); }
		}

		internal override void Write(CodeWriter w)
		{
			w.Text(Name);
			w.Type(Type);
		}
	}

	// ---- Type members ----

	[Flags]
	public enum TypeMemberModifiers
	{
		None = 0, Private = 1, Internal = 2, Protected = 4, Public = 8, Transient = 16, Static = 32,
		Final = 64, Virtual = 128, Override = 256, Abstract = 512, Partial = 1024, New = 2048
	}

	/// <summary>
	/// This stub's Attribute holds and prints only a name. Boo's Attribute also carries Arguments
	/// and NamedArguments.
	/// </summary>
	public class Attribute : Node
	{
		public Attribute()
		{
		}

		public Attribute(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
		}

		public string Name { get; set; }

		internal override void Write(CodeWriter w)
		{
			w.Text("[" + Name + "]");
		}
	}

	public abstract class TypeMember : Node
	{
		protected TypeMember()
		{
		}

		protected TypeMember(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
		}

		public string Name { get; set; }
		public TypeMemberModifiers Modifiers { get; set; }

		// Members written in a block (a quoted class body): the type members among its statements,
		// and in the blocks inside it (each an expanded macro's members).
		public static TypeMemberCollection Lift(Block block)
		{
			TypeMemberCollection c = new TypeMemberCollection();
			foreach (Statement s in block.Statements)
			{
				TypeMemberStatement m = s as TypeMemberStatement;
				if (m != null)
					c.Add(m.TypeMember);
				else if (s is Block)
					c.AddRange(Lift((Block)s));
			}
			return c;
		}

		public static TypeMember Lift(TypeMember member)
		{
			return member;
		}

		// The name with those of the types around it: Outer.Inner.Name (a module's name stays out).
		public string FullName
		{
			get
			{
				TypeDefinition type = ParentNode as TypeDefinition;
				return type == null || type is Module ? Name : type.FullName + "." + Name;
			}
		}

		public override string ToString()
		{
			return FullName;
		}

		internal void WriteModifiers(CodeWriter w)
		{
			if (Modifiers == TypeMemberModifiers.None)
				return;
			foreach (TypeMemberModifiers m in Enum.GetValues(typeof(TypeMemberModifiers)))
				if (m != TypeMemberModifiers.None && (Modifiers & m) == m)
					w.Text(m.ToString().ToLowerInvariant() + " ");
		}
	}

	// A type member written where statements go (inside a quoted class body).
	public class TypeMemberStatement : Statement
	{
		TypeMember _typeMember;

		public TypeMemberStatement()
		{
		}

		public TypeMemberStatement(TypeMember typeMember)
		{
			TypeMember = typeMember;
		}

		public TypeMember TypeMember
		{
			get { return _typeMember; }
			set { _typeMember = Adopt(value); }
		}

		internal override bool EndsWithBlock
		{
			get { return true; }
		}

		internal override void Write(CodeWriter w)
		{
			w.Node(TypeMember);
		}
	}

	public class Method : TypeMember
	{
		ParameterDeclarationCollection _parameters;
		TypeReference _returnType;
		Block _body;

		public Method()
		{
			Parameters = null;
			Body = null;
		}

		public Method(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
			Parameters = null;
			Body = null;
		}

		public override NodeType NodeType
		{
			get { return NodeType.Method; }
		}

		public ParameterDeclarationCollection Parameters
		{
			get { return _parameters; }
			set { _parameters = Owned(value ?? new ParameterDeclarationCollection()); }
		}

		public TypeReference ReturnType
		{
			get { return _returnType; }
			set { _returnType = Adopt(value); }
		}

		public Block Body
		{
			get { return _body; }
			set { _body = Adopt(value ?? new Block()); }
		}

		internal override void Write(CodeWriter w)
		{
			WriteModifiers(w);
			w.Text("def " + Name + "(");
			w.List(Parameters, ", ");
			w.Text(")");
			w.Type(ReturnType);
			w.Text(":");
			w.Indented(Body);
		}
	}

	public class Property : TypeMember
	{
		Method _getter;
		Method _setter;
		TypeReference _type;

		public Property()
		{
		}

		public Property(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
		}

		public override NodeType NodeType
		{
			get { return NodeType.Property; }
		}

		public Method Getter
		{
			get { return _getter; }
			set { _getter = Adopt(value); }
		}

		public Method Setter
		{
			get { return _setter; }
			set { _setter = Adopt(value); }
		}

		public TypeReference Type
		{
			get { return _type; }
			set { _type = Adopt(value); }
		}

		internal override void Write(CodeWriter w)
		{
			WriteModifiers(w);
			w.Text(Name);
			w.Type(Type);
			w.Text(":");
			w.Line();
			w.In();
			if (Getter != null)
			{
				w.Text("get:");
				w.Indented(Getter.Body);
			}
			if (Setter != null)
			{
				w.Text("set:");
				w.Indented(Setter.Body);
			}
			w.Out();
		}
	}

	public class Field : TypeMember
	{
		TypeReference _type;
		Expression _initializer;

		public Field()
		{
		}

		public Field(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
		}

		public override NodeType NodeType
		{
			get { return NodeType.Field; }
		}

		public TypeReference Type
		{
			get { return _type; }
			set { _type = Adopt(value); }
		}

		public Expression Initializer
		{
			get { return _initializer; }
			set { _initializer = Adopt(value); }
		}

		public bool IsVolatile { get; set; }

		internal override void Write(CodeWriter w)
		{
			WriteModifiers(w);
			w.Text(Name);
			w.Type(Type);
			if (Initializer != null)
			{
				w.Text(" = ");
				w.Node(Initializer);
			}
			w.Line();
		}
	}

	public abstract class TypeDefinition : TypeMember
	{
		TypeMemberCollection _members;
		TypeReferenceCollection _baseTypes;

		protected TypeDefinition()
		{
			Members = null;
			BaseTypes = null;
		}

		protected TypeDefinition(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
			Members = null;
			BaseTypes = null;
		}

		public TypeMemberCollection Members
		{
			get { return _members; }
			set { _members = Owned(value ?? new TypeMemberCollection()); }
		}

		public TypeReferenceCollection BaseTypes
		{
			get { return _baseTypes; }
			set { _baseTypes = Owned(value ?? new TypeReferenceCollection()); }
		}

		internal abstract string Keyword { get; }

		internal override void Write(CodeWriter w)
		{
			WriteModifiers(w);
			w.Text(Keyword + " " + Name);
			if (BaseTypes.Count > 0)
			{
				w.Text("(");
				w.List(BaseTypes, ", ");
				w.Text(")");
			}
			w.Text(":");
			w.Line();
			Block body = new Block();
			foreach (TypeMember m in Members)
				body.Statements.Add(new TypeMemberStatement(m));
			w.In();
			if (Members.Count == 0)
			{
				w.Text("pass");
				w.Line();
			}
			else
				body.WriteStatements(w);
			w.Out();
		}
	}

	public class ClassDefinition : TypeDefinition
	{
		public ClassDefinition()
		{
		}

		public ClassDefinition(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
		}

		public override NodeType NodeType
		{
			get { return NodeType.ClassDefinition; }
		}

		internal override string Keyword
		{
			get { return "class"; }
		}
	}

	public class StructDefinition : TypeDefinition
	{
		public StructDefinition()
		{
		}

		public StructDefinition(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
		}

		public override NodeType NodeType
		{
			get { return NodeType.StructDefinition; }
		}

		internal override string Keyword
		{
			get { return "struct"; }
		}
	}

	public class EnumDefinition : TypeDefinition
	{
		public EnumDefinition()
		{
		}

		public EnumDefinition(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
		}

		public override NodeType NodeType
		{
			get { return NodeType.EnumDefinition; }
		}

		internal override string Keyword
		{
			get { return "enum"; }
		}
	}

	// A named function type: callable Name(params) as ReturnType
	public class CallableDefinition : TypeDefinition
	{
		ParameterDeclarationCollection _parameters;
		TypeReference _returnType;

		public CallableDefinition()
		{
			Parameters = null;
		}

		public CallableDefinition(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
			Parameters = null;
		}

		public ParameterDeclarationCollection Parameters
		{
			get { return _parameters; }
			set { _parameters = Owned(value ?? new ParameterDeclarationCollection()); }
		}

		public TypeReference ReturnType
		{
			get { return _returnType; }
			set { _returnType = Adopt(value); }
		}

		internal override string Keyword
		{
			get { return "callable"; }
		}

		internal override void Write(CodeWriter w)
		{
			WriteModifiers(w);
			w.Text("callable " + Name + "(");
			w.List(Parameters, ", ");
			w.Text(")");
			w.Type(ReturnType);
			w.Line();
		}
	}

	// One source file: its type members and its top-level statements (Globals).
	public class Module : TypeDefinition
	{
		Block _globals;

		public Module()
		{
			Globals = null;
		}

		public Module(LexicalInfo lexicalInfo) : base(lexicalInfo)
		{
			Globals = null;
		}

		public override NodeType NodeType
		{
			get { return NodeType.Module; }
		}

		public Block Globals
		{
			get { return _globals; }
			set { _globals = Adopt(value ?? new Block()); }
		}

		internal override string Keyword
		{
			get { return "module"; }
		}

		internal override void Write(CodeWriter w)
		{
			foreach (TypeMember m in Members)
				w.Node(m);
			Globals.WriteStatements(w);
		}
	}

	public class CompileUnit : Node
	{
		ModuleCollection _modules;

		public CompileUnit()
		{
			_modules = Owned(new ModuleCollection());
		}

		public override NodeType NodeType
		{
			get { return NodeType.CompileUnit; }
		}

		public ModuleCollection Modules
		{
			get { return _modules; }
		}

		internal override void Write(CodeWriter w)
		{
			foreach (Module m in Modules)
				w.Node(m);
		}
	}

	// ---- Visitors ----

	public interface IAstVisitor
	{
		/// <summary>
		/// Boo's IAstVisitor has one On method per node class, and each node's Accept calls its
		/// own. This stub's interface has the single Visit, which every node's Accept calls.
		/// </summary>
		void Visit(Node node);
	}

	// Walks the tree from the top: each Enter* says whether to go into the node's members.
	public class DepthFirstVisitor : IAstVisitor
	{
		/// <summary>
		/// This stub walks only the compile unit, its modules and the type definitions in them,
		/// stopping at methods, properties and fields. It calls EnterMethod, EnterProperty and
		/// EnterField but never goes into their bodies and ignores what those calls return. Boo's
		/// DepthFirstVisitor goes on into statements and expressions and calls a Leave method after
		/// each node it enters.
		/// </summary>
		public void Visit(Node node)
		{
			if (node == null)
				return;
			CompileUnit unit = node as CompileUnit;
			if (unit != null)
			{
				if (EnterCompileUnit(unit))
					foreach (Module m in unit.Modules)
						Visit(m);
				return;
			}
			TypeDefinition type = node as TypeDefinition;
			if (type != null)
			{
				bool go;
				if (type is Module)
					go = EnterModule((Module)type);
				else if (type is ClassDefinition)
					go = EnterClassDefinition((ClassDefinition)type);
				else if (type is StructDefinition)
					go = EnterStructDefinition((StructDefinition)type);
				else if (type is EnumDefinition)
					go = EnterEnumDefinition((EnumDefinition)type);
				else
					go = true;
				if (go)
					foreach (TypeMember m in type.Members)
						Visit(m);
				return;
			}
			if (node is Method)
				EnterMethod((Method)node);
			else if (node is Property)
				EnterProperty((Property)node);
			else if (node is Field)
				EnterField((Field)node);
		}

		public virtual bool EnterCompileUnit(CompileUnit node) { return true; }
		public virtual bool EnterModule(Module node) { return true; }
		public virtual bool EnterClassDefinition(ClassDefinition node) { return true; }
		public virtual bool EnterStructDefinition(StructDefinition node) { return true; }
		public virtual bool EnterEnumDefinition(EnumDefinition node) { return true; }
		public virtual bool EnterMethod(Method node) { return true; }
		public virtual bool EnterProperty(Property node) { return true; }
		public virtual bool EnterField(Field node) { return true; }
	}
}
