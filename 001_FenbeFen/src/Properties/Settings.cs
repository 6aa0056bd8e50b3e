/*
 * Gives typed, read-only access to the wizard's application-scoped settings, each with a built-in
 * default that applies when the config file lacks the entry. One synchronized instance is shared
 * through Default, and every property reads through the indexer of the base class.
 */
namespace FenbeFen.Properties
{
  /// <summary>
  /// Settings of the wizard, read from the applicationSettings section of FenbeFen.exe.config
  /// (App.config).
  /// </summary>
  internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
  {
    /// <summary>
    /// Synchronized wraps the instance so that access from several threads is serialized, and all
    /// reads go through this single object.
    /// </summary>
    private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

    public static Settings Default
    {
      get { return defaultInstance; }
    }

    /// <summary>
    /// Application-scoped settings have no setter here, so the values can change only by editing
    /// the config file.
    /// </summary>
    [global::System.Configuration.ApplicationScopedSettingAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("Demoprogramm")]
    public string Programmbezeichnung
    {
      // The indexer returns object, so each getter casts it to the declared type.
      get { return ((string)(this["Programmbezeichnung"])); }
    }

    [global::System.Configuration.ApplicationScopedSettingAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("1.0")]
    public string ProgrammVersion
    {
      get { return ((string)(this["ProgrammVersion"])); }
    }

    [global::System.Configuration.ApplicationScopedSettingAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("Demoprogramm.lic")]
    public string NameLizenzdatei
    {
      get { return ((string)(this["NameLizenzdatei"])); }
    }

    [global::System.Configuration.ApplicationScopedSettingAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("False")]
    public bool ResetImmerZulassen
    {
      get { return ((bool)(this["ResetImmerZulassen"])); }
    }

    /// <summary>
    /// Read by PageStart.Next. When true, the licence type page is skipped and the request way
    /// shrinks from five steps to four.
    /// </summary>
    [global::System.Configuration.ApplicationScopedSettingAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("False")]
    public bool NurEinzelplatz
    {
      get { return ((bool)(this["NurEinzelplatz"])); }
    }

    [global::System.Configuration.ApplicationScopedSettingAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("0000 000000")]
    public string EvdaniaTelefon
    {
      get { return ((string)(this["EvdaniaTelefon"])); }
    }

    [global::System.Configuration.ApplicationScopedSettingAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("0000 000001")]
    public string EvdaniaFax
    {
      get { return ((string)(this["EvdaniaFax"])); }
    }

    /// <summary>
    /// The default is a loopback address. The tests start a form mailer on a free local port and
    /// post to the same path.
    /// </summary>
    [global::System.Configuration.ApplicationScopedSettingAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8765/asp/mail.asp")]
    public string LizenzServerUrl
    {
      get { return ((string)(this["LizenzServerUrl"])); }
    }
  }
}
