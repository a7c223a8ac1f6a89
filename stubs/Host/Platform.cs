// Stand-in for the phone platform (the Android head and Xamarin.Forms' Android renderers): runs
// the app off-device, shows pages as text lines, answers alerts and turns taps into events.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Host
{
	public class Platform : IPlatformServices, ISystemResourcesProvider
	{
		public static List<string> Alerts { get; } = new List<string>();

		public static void Init()
		{
			Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.DoNotVerify));
			Device.PlatformServices = new Platform();
			DependencyService.RegisterSingleton<ISystemResourcesProvider>(new Platform());
			MessagingCenter.Subscribe<Page, AlertArguments>(Alerts, Page.AlertSignalName, (page, alert) =>
			{
				Alerts.Add(alert.Title + ": " + alert.Message);
				Console.WriteLine(Alerts.Last());
				// Every alert is answered at once, accepting it when it has an accept button; on
				// the phone, the user picks.
				alert.SetResult(alert.Accept != null);
			});
		}

		// When MainPage changes, the pages shown modally are dropped, as on the phone.
		public static GarsaLin.App Open()
		{
			var app = new GarsaLin.App();
			app.PropertyChanged += (sender, e) =>
			{
				if (e.PropertyName != nameof(Application.MainPage))
					return;
				while (app.MainPage.Navigation.ModalStack.Count > 0)
					app.MainPage.Navigation.PopModalAsync(false);
				Print();
			};
			return app;
		}

		public static Page Top
		{
			get
			{
				var main = Application.Current.MainPage;
				var top = main.Navigation.ModalStack.LastOrDefault() ?? main;
				// On the phone, renderers set this; here it is set by hand.
				main.IsPlatformEnabled = top.IsPlatformEnabled = true;
				return top;
			}
		}

		public static List<View> Items()
		{
			var items = new List<View>();
			void Walk(Element element)
			{
				if (element is VisualElement visual && !visual.IsVisible)
					return;
				if (element is Label || element is Entry || element is Button || element is Image)
					items.Add((View)element);
				foreach (var child in ((IElementController)element).LogicalChildren)
					Walk(child);
			}
			Walk(Top);
			return items;
		}

		public static string Text(View item) => item switch
		{
			Label label => label.Text,
			Entry entry => "[" + entry.Placeholder + "] " + entry.Text,
			Button button => "(" + button.Text + ")",
			_ => "<imagem>",
		};

		public static void Act(View item, string text)
		{
			if (item is Entry entry)
				entry.Text = text;
			if (item is Button button)
				((IButtonController)button).SendClicked();
			foreach (var tap in item.GestureRecognizers.OfType<TapGestureRecognizer>())
				tap.SendTapped(item);
		}

		public static void Print()
		{
			var items = Items();
			Console.WriteLine("== " + Top.Title);
			for (int i = 0; i < items.Count; i++)
				Console.WriteLine((i + 1) + ". " + Text(items[i]));
		}

		public IResourceDictionary GetSystemResources() => new ResourceDictionary();
		public string RuntimePlatform => "Android";
		public bool IsInvokeRequired => false;
		public OSAppTheme RequestedTheme => OSAppTheme.Light;
		/// <summary>
		/// Runs the action at once on the calling thread, whereas Android posts it to the UI
		/// thread.
		/// </summary>
		public void BeginInvokeOnMainThread(Action action) => action();
		public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
		/// <summary>
		/// Every named size is 14 here, whereas Android gives a different size for each NamedSize.
		/// </summary>
		public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;
		public Color GetNamedColor(string name) => Color.Default;
		public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();
		public void QuitApplication() => Environment.Exit(0);
		public Ticker CreateTicker() => throw new NotSupportedException();
		public string GetHash(string input) => throw new NotSupportedException();
		public string GetMD5Hash(string input) => throw new NotSupportedException();
		public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
		public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
		public void OpenUriAction(Uri uri) => throw new NotSupportedException();
		public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();
	}
}
