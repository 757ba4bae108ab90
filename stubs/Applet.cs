// Stand-in for the vendor framework's applet base (Welririx.UI.Web.ChildVisualApplet) and its
// context types. The applet asks its Host for everything on the screen.
namespace Welririx.UI.Web
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using Welririx.Core;
	using Welririx.Core.AccessControl;
	using Welririx.UI.Web.Controls;
	using Welririx.UI.Web.Events;

	public enum PageValidationMode { None, Client, Server, Both }

	[AttributeUsage(AttributeTargets.Method)]
	public class MethodInfo : Attribute
	{
		public MethodInfo(string name, string description, bool visible) { Name = name; }

		public string Name { get; private set; }
	}

	public class BusObjPageItem
	{
		public BusObjPageItem(string pageUrl, string busObjType, string compListId) { PageUrl = pageUrl; BusObjType = busObjType; CompListId = compListId; }

		public string PageUrl { get; private set; }
		public string BusObjType { get; private set; }
		public string CompListId { get; private set; }
	}

	public class BusObjPageCollection : List<BusObjPageItem>
	{
	}

	public class ComponentList
	{
		readonly Dictionary<string, IComponent> items = new Dictionary<string, IComponent>();

		public void Clear() { items.Clear(); }
		public void Add(IComponent component, string id) { items[id] = component; }
		public IComponent GetByID(string id) { IComponent c; return items.TryGetValue(id, out c) ? c : null; }
		public T GetById<T>(string id) { return (T)GetByID(id); }
	}

	public class AppletContext
	{
		public AppletContext(SessionUser user) { CurrentUser = user; }

		public SessionUser CurrentUser { get; private set; }
	}

	public class VisualContext
	{
		readonly ChildVisualApplet applet;

		internal VisualContext(ChildVisualApplet applet, Hashtable session) { this.applet = applet; Session = session; InstanceId = Guid.NewGuid().ToString("N"); }

		public string InstanceId { get; private set; }
		/// <summary>The ID of the control whose event runs now.</summary>
		public object SourceID { get; internal set; }
		public Hashtable Session { get; private set; }

		/// <summary>The posted values of the open page, keyed by control ID.</summary>
		public Hashtable ControlValues
		{
			get
			{
				var values = new Hashtable();
				View view = applet.Host.ViewOf(applet);
				if (view != null)
					foreach (IValueControl c in view.All().OfType<IValueControl>().Where(c => ((System.Web.UI.Control)c).ID != null))
						values[((System.Web.UI.Control)c).ID] = c.Value;
				return values;
			}
		}
	}

	public class AppletPage
	{
		readonly Host host;

		internal AppletPage(Host host) { this.host = host; }

		public Result AddCommand(ClientCommand command) { host.AddCommand(command); return Result.Success; }
	}

	public class ChildVisualApplet
	{
		readonly Hashtable state = new Hashtable();
		VisualContext vcontext;

		public ChildVisualApplet() { CompList = new ComponentList(); }

		public Host Host { get; internal set; }
		public ComponentList CompList { get; private set; }
		public SessionUser CurrentUser { get { return Host.User; } }
		public AppletContext Context { get { return new AppletContext(CurrentUser); } }
		public VisualContext VContext { get { return vcontext ?? (vcontext = new VisualContext(this, Host.Session)); } }
		public AppletPage Page { get { return new AppletPage(Host); } }
		public PageValidationMode PageValidationMode { get; set; }
		public bool IsClean { get; set; }
		public bool PerformToWindow { get; set; }
		public string PagePath { get { return "Views"; } }
		protected virtual string PageUrl { get { return PagePath + "/" + GetType().Name.Replace("Applet", "") + ".aspx"; } }
		public string GetPageURL(string pageFile) { return PagePath + "/" + pageFile; }

		protected virtual Result RetrieveStateSettings() { return Result.Success; }
		protected virtual void SaveStateSettings(bool final) { }
		protected virtual void CleanUpStateSettings() { }
		protected virtual Result SetDefaultValues() { return Result.Success; }
		protected virtual Result InitialLoad() { return Result.Success; }
		public virtual Result InitView(object objKey) { return OpenWindow(PageUrl, 800, 636); }

		public virtual Result GetMainBusObjPageCollection(out BusObjPageCollection BusObjColl)
		{
			BusObjColl = new BusObjPageCollection();
			return Result.Success;
		}

		internal Result DoRetrieve() { return RetrieveStateSettings(); }
		internal void DoSave(bool final) { SaveStateSettings(final); }
		internal void DoCleanUp() { CleanUpStateSettings(); state.Clear(); }
		internal Result DoSetDefaultValues() { return SetDefaultValues(); }
		internal Result DoInitialLoad() { return InitialLoad(); }

		public void ClearStateValue(string key) { state.Remove(key); }
		public void SaveStateValue(string key, object value) { state[key] = value; }
		public object GetStateValue(string key) { return state[key]; }
		public T GetStateValue<T>(string key) { object v = state[key]; return v == null ? default(T) : (T)v; }

		public IComponent NewComponent(string typeFullName, SessionUser user) { return (IComponent)ServerApplication.NewComponent(typeFullName, null, user); }
		public T NewComponent<T>() { return ServerApplication.NewComponent<T>(); }

		public void OpenErrorBox(Exception ex) { Host.Errors.Add(ex.GetType().Name + ": " + ex.Message); }
		public Result OpenWindow(string url, int width, int height) { return Host.OpenWindow(this, url, false, null); }
		public Result OpenModalWindow(string url, int width, int height, string title) { return Host.OpenWindow(this, url, true, title); }
		public void SetViewPage(string url) { Host.SetViewPage(this, url); }
		public void SwapView(string containerId, string userControlUrl) { Host.SwapView(this, containerId, userControlUrl); }
		public Result CloseView(bool b) { Host.Close(this); return Result.Success; }
		public Result CloseModalView(bool b, string action) { Host.Close(this); return Result.Success; }
		/// <summary>Closes the modal window; a child applet's values go to its parent's delegate, else methodName of the applet below runs.</summary>
		public Result CloseModalView(string methodName, params object[] args) { return Host.CloseModal(this, methodName, args); }

		public Result CallChildApplet(string appletTypeFullName, EventDelegate onClose, params object[] args)
		{
			return Host.CallChild(this, appletTypeFullName, onClose, args);
		}

		public void OpenGenericSearchWindow(EventDelegate onClose, bool newSearch, bool autoSearch, string componentTypeFullName, string bindField)
		{
			Host.CallChild(this, typeof(GenericSearchApplet).FullName, onClose, new object[] { componentTypeFullName, bindField });
		}

		/// <summary>Shows the named applet in a container, given the value of the 'uses' path.</summary>
		public Result ChangeContainerChild(string containerId, object parent, string appletTypeFullName, string uses, bool flag, object[] args)
		{
			return Host.ChangeContainerChild(this, containerId, appletTypeFullName, uses);
		}

		public Result OpenMessageBox(string message)
		{
			Host.AddCommand(new CmdShowMessageBox(message, null, new CmdShowMessageBox.MessageBoxButton[0]));
			return Result.Success;
		}

		public Result OpenMessageBox(string message, CmdShowMessageBox.MessageBoxType type, EventDelegate callback, params CmdShowMessageBox.MessageBoxButton[] buttons)
		{
			Host.AddCommand(new CmdShowMessageBox(message, callback, buttons));
			return Result.Success;
		}

		public bool ValidatePageControls() { return true; }
		public void SetValidationMessage(string controlId, string message) { Host.Validation.Add(controlId + ": " + message); }
		public string LoadLocalString(string key) { return ServerApplication.Strings.LoadLocalString(key, this); }
		public Result ToChildApplets() { Host.ShowBound(this); return Result.Success; }
		public string GetDecoratedName(string controlId) { return controlId; }

		public System.Web.UI.Control FindControl(string id) { View view = Host.ViewOf(this); return view == null ? null : view.Find(id); }
		public T FindControl<T>(string id) where T : class { return FindControl(id) as T; }

		public object GetControlValue(string controlId)
		{
			var control = FindControl(controlId) as IValueControl;
			return control == null ? null : control.Value;
		}

		public object GetControlValueContaining(string idFragment)
		{
			View view = Host.ViewOf(this);
			var control = view == null ? null : view.All().OfType<IValueControl>().FirstOrDefault(c => (((System.Web.UI.Control)c).ID ?? "").Contains(idFragment));
			return control == null ? null : control.Value;
		}

		public T GetControlValueContaining<T>(string idFragment) { object v = GetControlValueContaining(idFragment); return v == null ? default(T) : (T)v; }

		public Result SetControlValue(string controlId, object value)
		{
			var control = FindControl(controlId) as IValueControl;
			if (control == null) return Result.NoDataFound;
			control.Value = value;
			Host.Shown.Add(control);
			return Result.Success;
		}

		public void EnableControl(string controlId, bool enabled)
		{
			var control = FindControl(controlId) as System.Web.UI.WebControls.WebControl;
			if (control != null) control.Enabled = enabled;
		}
	}
}
