// Stand-in for the Boo and UnityScript runtime (Boo.Lang.Runtime.RuntimeServices, UnityScript.Lang
// UnityRuntimeServices, UnityBuiltins, Extensions, Boo.Lang.DuckTypedAttribute): late binding done with
// reflection on public members, as the compiled UnityScript of the game expects.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Boo.Lang
{
	[AttributeUsage(AttributeTargets.All)]
	public sealed class DuckTypedAttribute : Attribute { }
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		const BindingFlags Members = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy | BindingFlags.IgnoreCase;

		static Type TypeOf(object target) { return target as Type ?? target.GetType(); }
		static object Instance(object target) { return target is Type ? null : target; }
		static Exception Missing(object target, string name)
		{
			return new MissingMemberException(target == null ? "null" : TypeOf(target).FullName, name);
		}

		public static object GetProperty(object target, string name)
		{
			if (target == null) throw new NullReferenceException("Object reference not set to an instance of an object (." + name + ")");
			Type t = TypeOf(target);
			if (name == "length" && target is Array) return ((Array)target).Length;
			if (name == "length" && target is string) return ((string)target).Length;
			PropertyInfo p = t.GetProperty(name, Members | BindingFlags.DeclaredOnly) ?? t.GetProperties(Members).FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase) && x.GetIndexParameters().Length == 0);
			if (p != null) return p.GetValue(Instance(target), null);
			FieldInfo f = t.GetField(name, Members);
			if (f != null) return f.GetValue(Instance(target));
			throw Missing(target, name);
		}

		public static object SetProperty(object target, string name, object value)
		{
			if (target == null) throw new NullReferenceException("Object reference not set to an instance of an object (." + name + ")");
			Type t = TypeOf(target);
			PropertyInfo p = t.GetProperties(Members).FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase) && x.GetIndexParameters().Length == 0 && x.CanWrite);
			if (p != null) { p.SetValue(Instance(target), Coerce(value, p.PropertyType), null); return value; }
			FieldInfo f = t.GetField(name, Members);
			if (f != null) { f.SetValue(Instance(target), Coerce(value, f.FieldType)); return value; }
			throw Missing(target, name);
		}

		public static object GetSlice(object target, string name, object[] args)
		{
			object coll = name == "" ? target : GetProperty(target, name);
			if (coll is Array)
			{
				Array a = (Array)coll;
				return a.GetValue(args.Select(i => NormalizeArrayIndex(a, UnboxInt32(i))).ToArray());
			}
			if (coll is string) return ((string)coll)[UnboxInt32(args[0])];
			if (coll is IList) return ((IList)coll)[UnboxInt32(args[0])];
			if (coll is IDictionary) return ((IDictionary)coll)[args[0]];
			return Invoke(coll, "get_Item", args);
		}

		public static object SetSlice(object target, string name, object[] args)
		{
			object coll = name == "" ? target : GetProperty(target, name);
			object value = args[args.Length - 1];
			object[] index = args.Take(args.Length - 1).ToArray();
			if (coll is Array)
			{
				Array a = (Array)coll;
				a.SetValue(Coerce(value, a.GetType().GetElementType()), index.Select(i => NormalizeArrayIndex(a, UnboxInt32(i))).ToArray());
			}
			else if (coll is IList) ((IList)coll)[UnboxInt32(index[0])] = value;
			else if (coll is IDictionary) ((IDictionary)coll)[index[0]] = value;
			else Invoke(coll, "set_Item", args);
			return value;
		}

		static int Score(ParameterInfo[] ps, object[] args)
		{
			if (ps.Length != args.Length) return -1;
			int score = 0;
			for (int i = 0; i < ps.Length; i++)
			{
				Type pt = ps[i].ParameterType;
				object a = args[i];
				if (a == null) { if (pt.IsValueType) return -1; score += 1; continue; }
				if (pt == a.GetType()) score += 3;
				else if (pt.IsInstanceOfType(a)) score += 2;
				else if (IsNumber(a) && IsNumberType(pt)) score += 1;
				else if (pt == typeof(string) || pt == typeof(bool)) score += 0;
				else return -1;
			}
			return score;
		}

		// the arguments in the method's form: optional parameters filled, a params array packed
		static object[] Fit(ParameterInfo[] ps, object[] args)
		{
			if (ps.Length == args.Length && (ps.Length == 0 || !ps[ps.Length - 1].IsDefined(typeof(ParamArrayAttribute), false) || args[args.Length - 1] is Array))
				return args;
			if (ps.Length > 0 && ps[ps.Length - 1].IsDefined(typeof(ParamArrayAttribute), false) && args.Length >= ps.Length - 1)
			{
				Type et = ps[ps.Length - 1].ParameterType.GetElementType();
				Array rest = Array.CreateInstance(et, args.Length - ps.Length + 1);
				for (int i = 0; i < rest.Length; i++)
				{
					object v = args[ps.Length - 1 + i];
					if (v != null && !et.IsInstanceOfType(v) && !(IsNumber(v) && IsNumberType(et))) return null;
					rest.SetValue(Coerce(v, et), i);
				}
				return args.Take(ps.Length - 1).Concat(new object[] { rest }).ToArray();
			}
			if (ps.Length > args.Length && ps.Skip(args.Length).All(p => p.IsOptional))
				return args.Concat(ps.Skip(args.Length).Select(p => p.DefaultValue)).ToArray();
			return null;
		}

		public static object Invoke(object target, string name, object[] args)
		{
			if (target == null) throw new NullReferenceException("Object reference not set to an instance of an object (." + name + "())");
			Type t = TypeOf(target);
			MethodInfo best = null; int bestScore = -1;
			object[] bestArgs = null;
			foreach (MethodInfo m in t.GetMethods(Members))
			{
				if (!string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase) || m.IsGenericMethodDefinition) continue;
				if (target is Type != m.IsStatic) continue;
				ParameterInfo[] mp = m.GetParameters();
				object[] a = Fit(mp, args);
				int s = a == null ? -1 : Score(mp, a) - (a == args ? 0 : 1);
				if (s > bestScore) { best = m; bestScore = s; bestArgs = a; }
			}
			if (best == null) throw Missing(target, name + "()");
			ParameterInfo[] ps = best.GetParameters();
			object[] real = bestArgs.Select((a, i) => a == Type.Missing ? a : Coerce(a, ps[i].ParameterType)).ToArray();
			try { return best.Invoke(Instance(target), real); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
		}

		static bool IsNumberType(Type t)
		{
			return t == typeof(int) || t == typeof(float) || t == typeof(double) || t == typeof(long) || t == typeof(short) || t == typeof(byte) || t == typeof(decimal) || t == typeof(uint);
		}
		static bool IsNumber(object o) { return o != null && IsNumberType(o.GetType()); }

		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType == typeof(object) || toType.IsInstanceOfType(value)) return value;
			if (IsNumber(value) && IsNumberType(toType)) return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
			if (toType == typeof(string)) return value.ToString();
			if (toType == typeof(bool)) return ToBool(value);
			if (toType.IsArray && value is Array)
			{
				Array src = (Array)value;
				Array dst = Array.CreateInstance(toType.GetElementType(), src.Length);
				for (int i = 0; i < src.Length; i++) dst.SetValue(Coerce(src.GetValue(i), toType.GetElementType()), i);
				return dst;
			}
			MethodInfo op = value.GetType().GetMethods(BindingFlags.Public | BindingFlags.Static)
				.FirstOrDefault(m => (m.Name == "op_Implicit" || m.Name == "op_Explicit") && m.ReturnType == toType);
			if (op != null) return op.Invoke(null, new[] { value });
			throw new InvalidCastException("Cannot cast from '" + value.GetType().FullName + "' to '" + toType.FullName + "'.");
		}

		public static bool ToBool(object value)
		{
			if (value == null) return false;
			if (value is bool) return (bool)value;
			if (value is UnityEngine.Object) return (UnityEngine.Object)value;
			if (IsNumber(value)) return Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0;
			if (value is string) return ((string)value).Length > 0;
			return true;
		}

		public static bool EqualityOperator(object a, object b)
		{
			if (a == null && b is UnityEngine.Object) return !(UnityEngine.Object)b;
			if (b == null && a is UnityEngine.Object) return !(UnityEngine.Object)a;
			if (a == null || b == null) return a == null && b == null;
			if (IsNumber(a) && IsNumber(b)) return Convert.ToDouble(a, CultureInfo.InvariantCulture) == Convert.ToDouble(b, CultureInfo.InvariantCulture);
			return a.Equals(b);
		}

		static Type Promote(object a, object b)
		{
			Type[] order = { typeof(byte), typeof(short), typeof(int), typeof(uint), typeof(long), typeof(float), typeof(double), typeof(decimal) };
			return order[Math.Max(Array.IndexOf(order, a.GetType()), Array.IndexOf(order, b.GetType()))];
		}

		public static object InvokeBinaryOperator(string op, object a, object b)
		{
			if (op == "op_Addition" && (a is string || b is string)) return op_Addition(a, b);
			if (IsNumber(a) && IsNumber(b))
			{
				Type t = Promote(a, b);
				if (t == typeof(int) || t == typeof(short) || t == typeof(byte))
				{
					int x = Convert.ToInt32(a), y = Convert.ToInt32(b);
					switch (op)
					{
						case "op_Addition": return x + y;
						case "op_Subtraction": return x - y;
						case "op_Multiply": return x * y;
						case "op_Division": return x / y;
						case "op_Modulus": return x % y;
					}
				}
				double dx = Convert.ToDouble(a, CultureInfo.InvariantCulture), dy = Convert.ToDouble(b, CultureInfo.InvariantCulture);
				switch (op)
				{
					case "op_Addition": return Convert.ChangeType(dx + dy, t);
					case "op_Subtraction": return Convert.ChangeType(dx - dy, t);
					case "op_Multiply": return Convert.ChangeType(dx * dy, t);
					case "op_Division": return Convert.ChangeType(dx / dy, t);
					case "op_Modulus": return Convert.ChangeType(dx % dy, t);
					case "op_GreaterThan": return dx > dy;
					case "op_GreaterThanOrEqual": return dx >= dy;
					case "op_LessThan": return dx < dy;
					case "op_LessThanOrEqual": return dx <= dy;
				}
			}
			if (op == "op_Equality") return EqualityOperator(a, b);
			if (op == "op_Inequality") return !EqualityOperator(a, b);
			foreach (object side in new[] { a, b })
			{
				if (side == null) continue;
				MethodInfo m = side.GetType().GetMethods(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(x => x.Name == op && Score(x.GetParameters(), new[] { a, b }) >= 0);
				if (m != null) return m.Invoke(null, new[] { Coerce(a, m.GetParameters()[0].ParameterType), Coerce(b, m.GetParameters()[1].ParameterType) });
			}
			throw new InvalidOperationException(op + " is not applicable to operands '" + (a == null ? "null" : a.GetType().Name) + "' and '" + (b == null ? "null" : b.GetType().Name) + "'.");
		}

		static string Str(object o)
		{
			if (o is float) return ((float)o).ToString(CultureInfo.InvariantCulture);
			if (o is double) return ((double)o).ToString(CultureInfo.InvariantCulture);
			return o == null ? "" : o.ToString();
		}
		public static string op_Addition(object a, object b) { return Str(a) + Str(b); }
		public static string op_Addition(string a, object b) { return a + Str(b); }
		public static string op_Addition(object a, string b) { return Str(a) + b; }
		public static string op_Addition(string a, string b) { return a + b; }

		public static int NormalizeArrayIndex(Array array, int index) { return index < 0 ? index + array.Length : index; }

		public static bool UnboxBoolean(object o) { return ToBool(o); }
		public static int UnboxInt32(object o) { return o is string ? int.Parse((string)o, CultureInfo.InvariantCulture) : Convert.ToInt32(o, CultureInfo.InvariantCulture); }
		public static float UnboxSingle(object o) { return Convert.ToSingle(o, CultureInfo.InvariantCulture); }

		public static IEnumerator GetEnumerator(object o) { return o == null ? new object[0].GetEnumerator() : ((IEnumerable)o).GetEnumerator(); }
	}
}

namespace UnityScript.Lang
{
	using Boo.Lang.Runtime;

	public static class UnityRuntimeServices
	{
		public abstract class ValueTypeChange
		{
			public abstract bool Propagate();
		}

		// target.member = value, written back after a late-bound change to a copy of a struct
		public sealed class MemberValueTypeChange : ValueTypeChange
		{
			readonly object target; readonly string member; readonly object value;
			public MemberValueTypeChange(object target, string member, object value) { this.target = target; this.member = member; this.value = value; }
			public override bool Propagate()
			{
				if (value == null || !value.GetType().IsValueType) return false;
				RuntimeServices.SetProperty(target, member, value);
				return true;
			}
		}

		public static void PropagateValueTypeChanges(ValueTypeChange[] changes)
		{
			foreach (ValueTypeChange c in changes) if (!c.Propagate()) break;
		}

		// Late-bound call; a MonoBehaviour's method that returns a coroutine is started, as UnityScript did.
		public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
		{
			object r = RuntimeServices.Invoke(target, name, args);
			if (r is IEnumerator && target is UnityEngine.MonoBehaviour) return ((UnityEngine.MonoBehaviour)target).StartCoroutine((IEnumerator)r);
			return r;
		}

		public static IEnumerator GetEnumerator(object o) { return RuntimeServices.GetEnumerator(o); }

		// writes a changed loop value back into what is iterated; the game's loops run over objects, not structs
		public static void Update(IEnumerator e, object newValue) { }
	}

	public static class UnityBuiltins
	{
		public static int parseInt(object value)
		{
			if (value is string) { int r; return int.TryParse(((string)value).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out r) ? r : (int)parseFloat(value); }
			return (int)Convert.ToDouble(value, CultureInfo.InvariantCulture);
		}
		public static float parseFloat(object value)
		{
			if (value is string) { float r; return float.TryParse(((string)value).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out r) ? r : float.NaN; }
			return Convert.ToSingle(value, CultureInfo.InvariantCulture);
		}
	}

	public static class Extensions
	{
		public static int get_length(string s) { return s.Length; }
		public static int get_length(Array a) { return a.Length; }
	}
}
