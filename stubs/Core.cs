// Stand-in for the vendor framework's core (Welririx.Core): results, the server application,
// components created by name, settings, config sections and string resources.
namespace Welririx.Core
{
	using System;
	using System.Collections.Generic;
	using System.Configuration;
	using System.IO;
	using System.Linq;
	using System.Reflection;
	using System.Xml.Linq;
	using Welririx.Core.AccessControl;

	/// <summary>Outcome of a call: codes 0 (success) and 1 (no data found) are the success class.</summary>
	public class Result
	{
		public enum ErrorCodes
		{
			APPROVAL_NOT_ALLOWED_NO_LINE_ITEM = 200001, APPROVAL_NOT_ALLOWED_NO_BILL_TYPE, APPROVAL_NOT_ALLOWED_NO_APPR_LEVEL,
			APPROVAL_NOT_ALLOWED_NO_APPR_LEVEL_SETUP, APPROVAL_NOT_ALLOWED_NO_APPR_AMT, APPROVAL_NOT_ALLOWED_NO_APPR_LEVEL_SET,
			APPROVAL_NOT_ALLOWED_NO_DEF_ADJ_SETUP
		}

		public Result(long code, string message) { Code = code; Message = message ?? ""; }

		public long Code { get; private set; }
		public string Message { get; private set; }
		public static Result Success { get { return new Result(0, ""); } }
		public static Result NoDataFound { get { return new Result(1, "No data found"); } }
		public static Result Failure(long code, string message) { return new Result(code, message); }
		public bool IsSuccess { get { return Code == 0 || Code == 1; } }
		public bool IsNoDataFound { get { return Code == 1; } }
		public bool HasFailed { get { return !IsSuccess; } }

		/// <summary>The first failure wins; otherwise the later result.</summary>
		public static Result operator +(Result a, Result b)
		{
			if (a == null) return b;
			if (b == null || a.HasFailed) return a;
			return b;
		}

		public void Assert(string message)
		{
			if (HasFailed) throw new InvalidOperationException(message + ": " + Message);
		}

		public override string ToString() { return Code + (Message.Length > 0 ? " " + Message : ""); }
	}

	public interface IComponent
	{
		Result LoadByKey();
	}

	public static class Converter
	{
		public static string CastToString(object value) { return value == null ? "" : value.ToString(); }
	}

	public static class ServerApplication
	{
		/// <summary>The database file (setting "Database"); created from the script when absent.</summary>
		public static string DatabaseFile = Setting("Database", "cdr.db");
		/// <summary>Who is signed in (setting "User").</summary>
		public static string UserName = Setting("User", "clerk");

		static readonly ConfigContext configContext = new ConfigContext();
		static readonly StringResources strings = new StringResources();

		static ServerApplication()
		{
			foreach (string dll in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "Welririx*.dll"))
				Assembly.LoadFrom(dll);
		}

		static string Setting(string key, string fallback) { return ConfigurationManager.AppSettings[key] ?? fallback; }

		public static ConfigContext ConfigContext { get { return configContext; } }
		public static StringResources Strings { get { return strings; } }
		public static DateTime GetDateNow() { return DateTime.Now; }

		public static IEnumerable<Type> Types()
		{
			return AppDomain.CurrentDomain.GetAssemblies().Where(a => a.GetName().Name.StartsWith("Welririx"))
				.SelectMany(a => a.GetTypes());
		}

		/// <summary>Finds a type of the loaded assemblies by full or simple name.</summary>
		public static Type FindType(string name)
		{
			return Types().FirstOrDefault(t => t.FullName == name) ?? Types().FirstOrDefault(t => t.Name == name);
		}

		public static object NewComponent(string typeFullName, object parent, SessionUser user)
		{
			Type type = FindType(typeFullName);
			return type == null ? null : Activator.CreateInstance(type);
		}

		/// <summary>Creates the class that implements the interface.</summary>
		public static T NewComponent<T>()
		{
			Type type = Types().First(t => typeof(T).IsAssignableFrom(t) && t.IsClass && !t.IsAbstract);
			return (T)Activator.CreateInstance(type);
		}
	}

	public class ConfigContext
	{
		/// <summary>Section "X" is the class Welririx.Core.ConfigurationNew.Derived.X.XConfig.</summary>
		public object GetConfig(string sectionName)
		{
			Type type = ServerApplication.FindType("Welririx.Core.ConfigurationNew.Derived." + sectionName + "." + sectionName + "Config");
			return type == null ? null : Activator.CreateInstance(type);
		}
	}

	/// <summary>Strings of the embedded Strings.xml resources: &lt;Owner name="applet or app"&gt;&lt;String key=".."&gt;.</summary>
	public class StringResources
	{
		public string Find(string owner, string key)
		{
			foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (asm.IsDynamic) continue;
				foreach (string res in asm.GetManifestResourceNames().Where(n => n.EndsWith("Strings.xml")))
				{
					using (Stream s = asm.GetManifestResourceStream(res))
					{
						XElement found = XDocument.Load(s).Root.Elements("Owner").Where(o => (string)o.Attribute("name") == owner)
							.Elements("String").FirstOrDefault(e => (string)e.Attribute("key") == key);
						if (found != null) return found.Value;
					}
				}
			}
			return null;
		}

		public Result LoadLocalString(ref string value, object applet, string key)
		{
			value = Find(applet.GetType().Name, key);
			return value == null ? Result.NoDataFound : Result.Success;
		}

		public string LoadLocalString(string key, object applet) { return Find(applet.GetType().Name, key) ?? key; }

		public Result LoadStringFromResourceFile(ref string value, string key, string appName)
		{
			value = Find(appName, key);
			return value == null ? Result.NoDataFound : Result.Success;
		}
	}
}

namespace Welririx.Core.Utility
{
	public static class NullDefault
	{
		public const string StringDefault = "";
	}
}

namespace Welririx.Core.Exceptions
{
	public static class ErrorCode
	{
		/// <summary>Base of the business layers' own error codes.</summary>
		public const int EnglishTraceKey = 100000;
	}
}
