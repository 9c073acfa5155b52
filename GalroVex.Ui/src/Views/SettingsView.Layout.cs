using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Converters;
using Avalonia.Controls.Documents;
using Avalonia.Controls.Shapes;
using Avalonia.Data;
using Avalonia.Data.Converters;
using Avalonia.Input;
using Avalonia.Layout;
using Avalonia.Media;
using Avalonia.Media.Imaging;
using Avalonia.Platform;
using Avalonia.Styling;
using Avalonia.Svg.Skia;
using Avalonia.Themes.Fluent;
using GalroVex.Ui.Converters;

namespace GalroVex.Ui.Views;

public partial class SettingsView : UserControl
{
    private const string AssetBase = "avares://GalroVex.Ui";

    private void InitializeComponent()
    {
        var booleanToColorConverter = new BooleanToColorConverter();
        var booleanToStringConverter = new BooleanToStringConverter();
        Resources["BooleanToColorConverter"] = booleanToColorConverter;
        Resources["BooleanToStringConverter"] = booleanToStringConverter;

        var root = new StackPanel { Orientation = Orientation.Vertical };

        root.Children.Add(Heading("GalroVex", default));

        // Account sign in status
        var signInStatus = Row(new Thickness(10));
        signInStatus.Children.Add(Caption("Sign in status:", 200));
        signInStatus.Children.Add(StatusDot("Session.IsAuthenticated", booleanToColorConverter));
        signInStatus.Children.Add(StatusText("Session.IsAuthenticated", booleanToStringConverter, "Signed out", new Thickness(10)));
        root.Children.Add(signInStatus);

        // Sign in
        var signIn = Row(new Thickness(50, 10, 10, 10));
        signIn.Bind(Visual.IsVisibleProperty, new Binding("!Session.IsAuthenticated"));
        signIn.Children.Add(Caption("Username:"));
        var usernameBox = new TextBox
        {
            VerticalAlignment = VerticalAlignment.Center,
            Margin = new Thickness(10),
            Width = 200,
        };
        usernameBox.Bind(TextBox.TextProperty, new Binding("Session.Username") { Mode = BindingMode.TwoWay });
        signIn.Children.Add(usernameBox);
        signIn.Children.Add(CommandButton("Sign In", "HandleLoginClicked"));
        root.Children.Add(signIn);

        // Sign out
        var signOut = Row(new Thickness(50, 10, 10, 10));
        signOut.Bind(Visual.IsVisibleProperty, new Binding("Session.IsAuthenticated"));
        signOut.Children.Add(Caption("Username:"));
        var usernameText = new TextBlock
        {
            VerticalAlignment = VerticalAlignment.Center,
            Margin = new Thickness(10),
        };
        usernameText.Bind(TextBlock.TextProperty, new Binding("Session.Username") { Mode = BindingMode.TwoWay });
        signOut.Children.Add(usernameText);
        signOut.Children.Add(CommandButton("Sign Out", "HandleLogoutClicked"));
        root.Children.Add(signOut);

        // Email verification
        var verify = Row(new Thickness(50, 10, 10, 10));
        verify.Bind(Visual.IsVisibleProperty, new Binding("Session.IsWaitingForOtp"));
        verify.Children.Add(Caption("Enter code:"));
        var codeBox = new TextBox
        {
            VerticalAlignment = VerticalAlignment.Center,
            Margin = new Thickness(10),
            MinWidth = 100,
        };
        codeBox.Bind(TextBox.TextProperty, new Binding("Otp") { Mode = BindingMode.TwoWay });
        codeBox.Bind(Visual.IsVisibleProperty, new Binding("Session.IsWaitingForOtp"));
        verify.Children.Add(codeBox);
        verify.Children.Add(CommandButton("Verify", "HandleVerifyEmailClicked"));
        root.Children.Add(verify);

        // Payment status
        var paymentStatus = Row(new Thickness(10));
        paymentStatus.Bind(Visual.IsVisibleProperty, AllOf("Session.IsAuthenticated", "Session.IsEmailVerified"));
        paymentStatus.Children.Add(Caption("Payment status:", 200));
        paymentStatus.Children.Add(StatusDot("Session.IsActive", booleanToColorConverter));
        paymentStatus.Children.Add(StatusText("Session.IsActive", booleanToStringConverter, "Evaluation", new Thickness(10)));
        root.Children.Add(paymentStatus);

        // Payments
        var payments = Row(new Thickness(50, 10, 10, 10));
        payments.Bind(Visual.IsVisibleProperty, AllOf("Session.IsAuthenticated", "Session.IsEmailVerified"));
        var managePayments = CommandButton(IconContent("/Assets/card.svg", "Manage Payments"), "HandleManagePaymentsClicked");
        managePayments.Bind(Visual.IsVisibleProperty, new Binding("Session.IsActive"));
        payments.Children.Add(managePayments);
        var signUp = CommandButton("Sign Up", "HandleSignUpClicked");
        signUp.Bind(Visual.IsVisibleProperty, new Binding("!Session.IsActive"));
        payments.Children.Add(signUp);
        root.Children.Add(payments);

        // Last sync
        var lastSync = Row(new Thickness(10));
        lastSync.Children.Add(new TextBlock { VerticalAlignment = VerticalAlignment.Center, Text = "Last Sync: " });
        var lastSyncText = new TextBlock { VerticalAlignment = VerticalAlignment.Center };
        lastSyncText.Bind(TextBlock.TextProperty, new Binding("Session.LastSync"));
        lastSync.Children.Add(lastSyncText);
        root.Children.Add(lastSync);

        // Sync
        var sync = Row(new Thickness(50, 10, 10, 10));
        var syncNow = CommandButton(IconContent("/Assets/sync.svg", "Sync Now"), "HandleSyncNowClicked");
        syncNow.HorizontalAlignment = HorizontalAlignment.Stretch;
        ToolTip.SetTip(syncNow, "Perform an incremental sync. This will pull all files modified after 'Last Sync'.");
        syncNow.Bind(Visual.IsVisibleProperty, new Binding("Session.IsActive"));
        sync.Children.Add(syncNow);
        var fullSync = CommandButton("Full Sync", "HandleFullSyncClicked");
        fullSync.HorizontalAlignment = HorizontalAlignment.Stretch;
        ToolTip.SetTip(fullSync, "Perform a full sync. This will pull all files, not just those modified after 'Last Sync'. It can take a while.");
        fullSync.Bind(Visual.IsVisibleProperty, new Binding("Session.IsActive"));
        sync.Children.Add(fullSync);
        root.Children.Add(sync);

        var separator = new Separator();
        separator.Bind(Layoutable.WidthProperty, new Binding("Width")
        {
            RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor) { AncestorType = typeof(StackPanel) },
        });
        root.Children.Add(separator);

        // Integrations
        var integrations = new StackPanel { Orientation = Orientation.Vertical };
        integrations.Children.Add(Heading("Integrations", new Thickness(0, 0, 0, 10)));

        var termsRow = Row(new Thickness(50, 10, 10, 10));
        var termsPanel = new StackPanel { Orientation = Orientation.Vertical };
        termsPanel.Children.Add(Description(
            "GalroVex provides integrations with various third parties. These integrations improve your experience using GalroVex, for example by enabling the import or export of your data to or from that service. By signing in, you agree to the terms and conditions.",
            new Thickness(0, 0, 0, 10)));
        var terms = CommandButton("Terms and Conditions", "HandleTermsClicked");
        terms.Classes.Add("hyperlink");
        termsPanel.Children.Add(terms);
        termsRow.Children.Add(termsPanel);
        integrations.Children.Add(termsRow);

        var tabs = new TabControl();
        tabs.Items.Add(new TabItem { Header = "Garmin", Content = GarminTab(booleanToColorConverter, booleanToStringConverter) });
        tabs.Items.Add(new TabItem { Header = "Strava", Content = StravaTab(booleanToColorConverter, booleanToStringConverter) });
        integrations.Children.Add(tabs);

        root.Children.Add(integrations);

        var scrollViewer = new ScrollViewer { Content = root };
        Grid.SetRow(scrollViewer, 2);

        var grid = new Grid { RowDefinitions = new RowDefinitions("Auto,Auto,*") };
        grid.Children.Add(scrollViewer);
        Content = grid;
    }

    /// <summary>
    /// Builds the Garmin tab. Authorization (Session flags) and sign-in (GarminUser) are tracked
    /// separately, each with its own status row and buttons.
    /// </summary>
    private static StackPanel GarminTab(IValueConverter colorConverter, IValueConverter stringConverter)
    {
        var panel = new StackPanel { Orientation = Orientation.Vertical };
        panel.Children.Add(Logo("/Assets/garmin_connect_blue.png"));

        // The status dot and text both bind to the same flag, so the color and wording always
        // agree.
        var authorization = Row(new Thickness(50, 10, 10, 10));
        authorization.Children.Add(Caption("Authorization:", 160));
        authorization.Children.Add(StatusDot("Session.IsAuthorizedWithGarmin", colorConverter));
        authorization.Children.Add(StatusText("Session.IsAuthorizedWithGarmin", stringConverter, "Signed out", new Thickness(10, 0, 10, 0)));
        panel.Children.Add(authorization);

        var authorizeRow = Row(new Thickness(50, 10, 10, 10));
        var authorizePanel = new StackPanel { Orientation = Orientation.Vertical };
        authorizePanel.Children.Add(Description(
            "Authorizing with Garmin Connect lets GalroVex show your Garmin activities and activity edits such as title and description.",
            new Thickness(0, 0, 0, 20)));
        var authorize = CommandButton("Authorize with Garmin", "HandleGarminAuthorizeClicked");
        // Authorizing needs an account session; when signed out the button stays visible but
        // disabled.
        authorize.Bind(InputElement.IsEnabledProperty, new Binding("Session.IsAuthenticated"));
        // Authorize and Deauthorize are bound to opposite values of the same flag, so only one of
        // them shows at a time.
        authorize.Bind(Visual.IsVisibleProperty, new Binding("!Session.IsAuthorizedWithGarmin"));
        authorizePanel.Children.Add(authorize);
        var deauthorize = CommandButton("Deauthorize with Garmin", "HandleGarminDeauthorizeClicked");
        deauthorize.Bind(Visual.IsVisibleProperty, new Binding("Session.IsAuthorizedWithGarmin"));
        authorizePanel.Children.Add(deauthorize);
        authorizeRow.Children.Add(authorizePanel);
        panel.Children.Add(authorizeRow);

        var signInStatus = Row(new Thickness(50, 10, 10, 10));
        signInStatus.Children.Add(Caption("Sign in status:", 160));
        signInStatus.Children.Add(StatusDot("GarminUser.IsSignedIn", colorConverter));
        signInStatus.Children.Add(StatusText("GarminUser.IsSignedIn", stringConverter, "Signed out", new Thickness(10, 0, 10, 0)));
        panel.Children.Add(signInStatus);

        var cookiesRow = Row(new Thickness(50, 10, 10, 10));
        // The cookie entry fields are shown only while Garmin is not signed in.
        cookiesRow.Bind(Visual.IsVisibleProperty, AllOf("!GarminUser.IsSignedIn"));
        var cookiesPanel = new StackPanel { Orientation = Orientation.Vertical };
        var intro = Description(
            "Signing in to Garmin Connect lets GalroVex update your activities, such as title and descriptions, upload new activities, and delete existing activities.",
            new Thickness(0, 0, 0, 20));
        // Two line breaks put a blank line between the intro and the cookie instruction in the
        // same text block.
        intro.Inlines!.Add(new LineBreak());
        intro.Inlines.Add(new LineBreak());
        intro.Inlines.Add("To sign in to Garmin Connect, enter the cookie values below.");
        cookiesPanel.Children.Add(intro);
        cookiesPanel.Children.Add(Description(
            "To let GalroVex manage Garmin login automatically, please install the web browser extension.",
            new Thickness(0, 0, 0, 20)));
        var learnMore = CommandButton("Learn more", "HandleGarminLoginTellMeMoreClicked");
        learnMore.Margin = new Thickness(0, 0, 0, 20);
        learnMore.Classes.Add("hyperlink");
        cookiesPanel.Children.Add(learnMore);
        var cookieFields = new StackPanel { Orientation = Orientation.Vertical };
        cookieFields.Children.Add(new TextBlock { Text = "SSO ID:", Width = 200, HorizontalAlignment = HorizontalAlignment.Left });
        cookieFields.Children.Add(InputBox("GarminSsoId"));
        cookieFields.Children.Add(new TextBlock { Text = "Session ID:", Width = 200, HorizontalAlignment = HorizontalAlignment.Left });
        cookieFields.Children.Add(InputBox("GarminSessionId"));
        cookiesPanel.Children.Add(cookieFields);
        cookiesRow.Children.Add(cookiesPanel);
        panel.Children.Add(cookiesRow);

        var loginRow = Row(new Thickness(50, 10, 10, 10));
        var loginPanel = new StackPanel { Orientation = Orientation.Vertical };
        var login = CommandButton("Sign in to Garmin", "HandleGarminLoginClicked");
        // As with authorize, signing in requires an authenticated account session.
        login.Bind(InputElement.IsEnabledProperty, new Binding("Session.IsAuthenticated"));
        login.Bind(Visual.IsVisibleProperty, new Binding("!GarminUser.IsSignedIn"));
        loginPanel.Children.Add(login);
        var logout = CommandButton("Sign out from Garmin", "HandleGarminLogoutClicked");
        logout.Bind(Visual.IsVisibleProperty, new Binding("GarminUser.IsSignedIn"));
        loginPanel.Children.Add(logout);
        loginRow.Children.Add(loginPanel);
        panel.Children.Add(loginRow);

        return panel;
    }

    /// <summary>
    /// Builds the Strava tab, following the same authorization and sign-in split as the Garmin tab.
    /// </summary>
    private static StackPanel StravaTab(IValueConverter colorConverter, IValueConverter stringConverter)
    {
        var panel = new StackPanel { Orientation = Orientation.Vertical };
        panel.Children.Add(Logo("/Assets/powered_by_strava.png"));

        var authorization = Row(new Thickness(50, 10, 10, 10));
        authorization.Children.Add(Caption("Authorization:", 160));
        authorization.Children.Add(StatusDot("Session.IsAuthorizedWithStrava", colorConverter));
        authorization.Children.Add(StatusText("Session.IsAuthorizedWithStrava", stringConverter, "Signed out", new Thickness(10, 0, 10, 0)));
        panel.Children.Add(authorization);

        var authorizeRow = Row(new Thickness(50, 10, 10, 10));
        var authorizePanel = new StackPanel { Orientation = Orientation.Vertical };
        authorizePanel.Children.Add(Description(
            "Authorizing with Strava lets GalroVex show your Strava activities and activity edits such as title and description and to upload activities to Strava.",
            new Thickness(0, 0, 0, 20)));
        var authorize = CommandButton("Authorize with Strava", "HandleStravaAuthorizeClicked");
        authorize.Bind(InputElement.IsEnabledProperty, new Binding("Session.IsAuthenticated"));
        authorize.Bind(Visual.IsVisibleProperty, new Binding("!Session.IsAuthorizedWithStrava"));
        authorizePanel.Children.Add(authorize);
        var deauthorize = CommandButton("Deauthorize with Strava", "HandleStravaDeauthorizeClicked");
        deauthorize.Bind(Visual.IsVisibleProperty, new Binding("Session.IsAuthorizedWithStrava"));
        authorizePanel.Children.Add(deauthorize);
        authorizeRow.Children.Add(authorizePanel);
        panel.Children.Add(authorizeRow);

        var signInStatus = Row(new Thickness(50, 10, 10, 10));
        signInStatus.Children.Add(Caption("Sign in status:", 160));
        signInStatus.Children.Add(StatusDot("StravaUser.IsSignedIn", colorConverter));
        signInStatus.Children.Add(StatusText("StravaUser.IsSignedIn", stringConverter, "Signed out", new Thickness(10, 0, 10, 0)));
        panel.Children.Add(signInStatus);

        var usernameRow = Row(new Thickness(50, 10, 10, 10));
        // Credential rows are shown only while Strava is not signed in.
        usernameRow.Bind(Visual.IsVisibleProperty, AllOf("!StravaUser.IsSignedIn"));
        usernameRow.Children.Add(Caption("Username:", 200));
        usernameRow.Children.Add(InputBox("StravaUsername"));
        panel.Children.Add(usernameRow);

        var passwordRow = Row(new Thickness(50, 10, 10, 10));
        passwordRow.Bind(Visual.IsVisibleProperty, AllOf("!StravaUser.IsSignedIn"));
        passwordRow.Children.Add(Caption("Password:", 200));
        var passwordBox = InputBox("StravaPassword");
        passwordBox.Classes.Add("revealPasswordButton");
        // Masks the typed password; the "revealPasswordButton" class adds the theme's button for
        // showing it.
        passwordBox.PasswordChar = '•';
        passwordRow.Children.Add(passwordBox);
        panel.Children.Add(passwordRow);

        var loginRow = Row(new Thickness(50, 10, 10, 10));
        var loginPanel = new StackPanel { Orientation = Orientation.Vertical };
        loginPanel.Children.Add(Description(
            "Signing in to Strava lets GalroVex at your request to download detailed activity data such as FIT files and delete existing activities.",
            new Thickness(0, 0, 0, 20)));
        var login = CommandButton("Sign in to Strava", "HandleStravaLoginClicked");
        // The Strava login button is disabled without an account session but still visible.
        login.Bind(InputElement.IsEnabledProperty, new Binding("Session.IsAuthenticated"));
        login.Bind(Visual.IsVisibleProperty, new Binding("!StravaUser.IsSignedIn"));
        loginPanel.Children.Add(login);
        var progress = new ProgressBar
        {
            Width = 240,
            Minimum = 0,
            Maximum = 100,
            ShowProgressText = true,
        };
        // LoginProgress is shown on a 0 to 100 scale; values outside that range are clamped by the
        // ProgressBar.
        progress.Bind(ProgressBar.ValueProperty, new Binding("StravaUser.LoginProgress"));
        // The progress bar stays visible until sign-in completes, together with the login button.
        progress.Bind(Visual.IsVisibleProperty, new Binding("!StravaUser.IsSignedIn"));
        loginPanel.Children.Add(progress);
        var logout = CommandButton("Sign out from Strava", "HandleStravaLogoutClicked");
        logout.Bind(Visual.IsVisibleProperty, new Binding("StravaUser.IsSignedIn"));
        loginPanel.Children.Add(logout);
        loginRow.Children.Add(loginPanel);
        panel.Children.Add(loginRow);

        return panel;
    }

    private static Label Heading(string text, Thickness margin)
    {
        var label = new Label { Content = text, FontSize = 20, Margin = margin };
        // The accent brush is applied only when one is found.
        if (AccentBrush() is { } brush)
        {
            label.Foreground = brush;
        }
        return label;
    }

    private static IBrush? AccentBrush()
    {
        // Returns null when there is no running Application or no SystemAccentColor resource, so
        // Heading keeps the theme's default foreground.
        if (Application.Current is null || !Application.Current.TryFindResource("SystemAccentColor", out var value))
        {
            return null;
        }

        // The resource can be a Color or a brush depending on the theme; a Color is wrapped in a
        // new SolidColorBrush, and any other type gives null.
        return value switch
        {
            Color color => new SolidColorBrush(color),
            IBrush brush => brush,
            _ => null,
        };
    }

    private static WrapPanel Row(Thickness margin) => new WrapPanel { Margin = margin };

    /// <summary>
    /// NaN is the layout value for auto width, so a caption without an explicit width sizes to its
    /// text.
    /// </summary>
    private static TextBlock Caption(string text, double width = double.NaN) => new TextBlock
    {
        Text = text,
        Width = width,
        VerticalAlignment = VerticalAlignment.Center,
    };

    private static TextBlock Description(string text, Thickness margin)
    {
        var textBlock = new TextBlock
        {
            TextWrapping = TextWrapping.Wrap,
            Margin = margin,
            MaxWidth = 400,
        };
        // Text goes into Inlines instead of Text so callers can append further runs and line
        // breaks, as the Garmin intro does.
        textBlock.Inlines!.Add(text);
        return textBlock;
    }

    private static Ellipse StatusDot(string path, IValueConverter converter)
    {
        var ellipse = new Ellipse
        {
            Margin = new Thickness(10),
            Width = 10,
            Height = 10,
        };
        // Fill comes from the converter, so the dot's color follows the bound boolean.
        ellipse.Bind(Shape.FillProperty, new Binding(path) { Converter = converter });
        return ellipse;
    }

    private static TextBlock StatusText(string path, IValueConverter converter, string parameter, Thickness margin)
    {
        var textBlock = new TextBlock
        {
            VerticalAlignment = VerticalAlignment.Center,
            Margin = margin,
        };
        // The parameter is passed through to the converter together with the bound value, e.g.
        // "Signed out" or "Evaluation".
        textBlock.Bind(TextBlock.TextProperty, new Binding(path) { Converter = converter, ConverterParameter = parameter });
        return textBlock;
    }

    private static TextBox InputBox(string path)
    {
        var textBox = new TextBox
        {
            VerticalAlignment = VerticalAlignment.Center,
            Margin = new Thickness(10),
            MinWidth = 240,
        };
        textBox.Bind(TextBox.TextProperty, new Binding(path) { Mode = BindingMode.TwoWay });
        return textBox;
    }

    private static Button CommandButton(object content, string command)
    {
        var button = new Button { Content = content };
        // Binds to a command by property name on the DataContext, so the button has no command
        // until a DataContext exposing that name is set.
        button.Bind(Button.CommandProperty, new Binding(command));
        return button;
    }

    private static StackPanel IconContent(string svgPath, string text)
    {
        var panel = new StackPanel { Orientation = Orientation.Horizontal };
        // The Svg control resolves its relative Path against this base URI, so "/Assets/card.svg"
        // loads from the same assembly as Logo's bitmaps.
        panel.Children.Add(new Avalonia.Svg.Skia.Svg(new Uri(AssetBase + "/"))
        {
            Path = svgPath,
            Width = 20,
            Margin = new Thickness(0, 0, 10, 0),
        });
        panel.Children.Add(new TextBlock { Text = text });
        return panel;
    }

    /// <summary>
    /// The asset stream is opened while the view is built; a missing asset throws here instead of
    /// showing an empty image.
    /// </summary>
    private static Image Logo(string path) => new Image
    {
        Source = new Bitmap(AssetLoader.Open(new Uri(AssetBase + path))),
        HorizontalAlignment = HorizontalAlignment.Left,
        Margin = new Thickness(50, 10, 10, 10),
        Width = 200,
    };

    private static MultiBinding AllOf(params string[] paths)
    {
        // BoolConverters.And yields true only when every bound value is true, so a single negated
        // path such as "!GarminUser.IsSignedIn" still goes through the same converter as a
        // multi-path condition.
        var binding = new MultiBinding { Converter = BoolConverters.And };
        foreach (var path in paths)
        {
            binding.Bindings.Add(new Binding(path));
        }
        return binding;
    }
}
