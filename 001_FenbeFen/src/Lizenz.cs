/*
 * Wraps a LicenceProtector EasyGo component to open, inspect, validate and edit a licence file,
 * and turns its status codes into localized messages. The key is set once through SetKey into a
 * static SecureString shared by all instances and is passed to every Prepare call, so SetKey must
 * run before any check. Prepare, CheckLizenzstatus and Remove open the file, and each has a
 * matching Quit call. The string-returning methods give an empty string on success and a message
 * on failure, and callers test for that by length.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Collections.Generic;


namespace FenbeFen
{
  /// <summary>
  /// Snapshot of one licence module as read by the Module property. Demo is true only for the exact
  /// value "true", and Benutzer holds the module's entries split at semicolons.
  /// </summary>
  public class ModulInfo
  {
    public String ID;
    public String Name;
    public Boolean Demo;
    public Int32 Total;
    public String Typ;
    public Int32 Remaining;
    public Int32 Days;
    public List<String> Benutzer;
  }

  /// <summary>
  /// Result of CheckLizenzstatus. CodeOk means the file opened without forcing, Ok means it opened
  /// at all, and Demo and Netzwerk are filled only when Ok is true.
  /// </summary>
  public class LizenzStatus
  {
    public Boolean Ok;
    public Boolean Demo;
    public Boolean Netzwerk;
    public Boolean CodeOk;
  }

  public class Lizenz
  {
    LicenceProtector.LicProtectorEasyGo260 licence;
    /// <summary>
    /// Static, so a key set through SetKey on one instance is used by every later instance.
    /// </summary>
    static SecureString secureKey;

    private CheckStatus m_Status;

    /// <summary>
    /// Initializes only once a key exists. UICode is still null at this point, so the switch in
    /// Init falls to its default and selects English.
    /// </summary>
    public Lizenz()
    {
      if (secureKey != null)
        Init(UICode);
    }

    public void Init(String uiCode)
    {
      UICode = uiCode;

      licence = new LicenceProtector.LicProtectorEasyGo260Class();
      licence.SecurityLevel = LicenceProtector.LPSecurityLevelEasyGo260.spsLicNumCheck;
      // Any code other than "de" or "fr", including null, selects English.
      switch (UICode)
      {
        case "de":
          licence.SetLanguage(LicenceProtector.LPLanguageEasyGo260.lpleGerman);
          break;
        case "fr":
          licence.SetLanguage(LicenceProtector.LPLanguageEasyGo260.lpleFrench);
          break;
        default:
          licence.SetLanguage(LicenceProtector.LPLanguageEasyGo260.lpleEnglish);
          break;
      }
    }

    public void SetKey(String strKey)
    {
      secureKey = new SecureString();
      foreach (char c in strKey) 
      {
        secureKey.AppendChar(c);
      }
      secureKey.MakeReadOnly();
    }

    public String UICode { get; set; }
    public String Kunde { get { return licence.GetCustomer(); } }
    public String Hersteller { get { return licence.GetManufacturer(); } }
    public Int32 CopyProtectionCode { get { return (int)licence.GetCopyProtection(); } }

    public Int32 LizenzdateiID { get { return (int)licence.GetLicFileID(); } }
    public Int32 LizenzdateiVersion { get { return licence.GetLicFileVersion(); } }
    /// <summary>
    /// Reads m_Status, which stays null until Status is set, so Status must be assigned before this
    /// property or Prepare() is used.
    /// </summary>
    public String Lizenzdatei { get {return m_Status.Lizenzdatei; } }
    public String CopyProtection
    {
      get
      {
        // A code of 0 reads "None"; any other value, e.g. 3, becomes "Code3".
        int cp = (int)licence.GetCopyProtection();
        if (cp == 0)
          return "None";
        else return "Code" + cp.ToString();
      }
    }
    public DateTime LizenzdateiDatum { get { return licence.GetLicFileDate(); } }

    public String Projekt { get { return licence.Projectname; } }
    public String GetInstallationCode(int copyProtection)
    {
      return licence.GetInstCode((LicenceProtector.LPCopyProtectEasyGo260)copyProtection);
    }

    /// <summary>
    /// Builds a new list on every read by splitting the module list at semicolons and querying each
    /// ID. A null list gives an empty result, but an empty string still yields one entry with an
    /// empty ID.
    /// </summary>
    public List<ModulInfo> Module
    {
      get
      {
        List<ModulInfo> liste = new List<ModulInfo>();
        String modulListString = licence.GetModuleList(false, false);
        if (modulListString != null)
        {
          String[] splitModule = modulListString.Split(';');
          foreach (String mod in splitModule)
          {
            ModulInfo info = new ModulInfo();
            info.ID = mod;
            info.Name = licence.GetVal(mod, "MON");
            info.Demo = licence.GetVal(mod, "DMO") == "true";
            info.Typ = licence.GetVal(mod, "LTY");
            // Int32.Parse throws if the stored total is not a whole number, and that aborts the
            // whole list.
            info.Total = Int32.Parse(licence.GetVal(mod, "TLI"));
            info.Remaining = (int)licence.RemainingLicences(mod);
            info.Days = (int)licence.RemainingDays(mod);
            liste.Add(info);
            info.Benutzer = new List<string>();
            String users = licence.GetEntriesOfModule(mod, true, ";");
            if (users != null)
            {
              String[] anwender = users.Split(';');
              foreach (String user in anwender)
              {
                info.Benutzer.Add(user);
              }
            }
          }
        }
        return liste;
      }
    }

    public CheckStatus Status { get { return m_Status; } set { m_Status = value; } }

    /// <summary>
    /// Tries a normal Prepare first and a forced one only if the normal one fails. For example, a
    /// normal failure followed by a forced success gives Ok true and CodeOk false.
    /// </summary>
    public LizenzStatus CheckLizenzstatus(String lizenzdatei)
    {
      LizenzStatus status = new LizenzStatus();

      LicenceProtector.LPStatusEasyGo260 st = SimplePrepare(lizenzdatei, false);
      if (st != LicenceProtector.LPStatusEasyGo260.spsNoError)
      {
        st = SimplePrepare(lizenzdatei, true);
      }
      else
      {
        status.CodeOk = true;
      }

      if (st == LicenceProtector.LPStatusEasyGo260.spsNoError)
      {
        status.Ok = true;
        LicenceProtector.LPCopyProtectEasyGo260 copyProtection = licence.GetCopyProtection();
        // Demo stays true unless validating this module succeeds.
        st = licence.Validate("D1000", "", true) ;
        status.Demo = true;
        if (st == LicenceProtector.LPStatusEasyGo260.spsNoError)
        {
          status.Demo = false;
        }
        licence.GetInstCode((LicenceProtector.LPCopyProtectEasyGo260)copyProtection);
        // Only the two intranet IP copy protection modes count as network licences.
        status.Netzwerk = (copyProtection == LicenceProtector.LPCopyProtectEasyGo260.spcpFixedIntranetIP || copyProtection == LicenceProtector.LPCopyProtectEasyGo260.spcpFloatingIntranetIP);
        // Quit runs only on the success path. If neither Prepare succeeded, nothing is closed and
        // every flag stays false.
        Quit();
        return status;
      }
      else
      {
        return status;
      }
    }

    /// <summary>
    /// Turns the key into a plain string for each call, so secureKey must already be set.
    /// </summary>
    private LicenceProtector.LPStatusEasyGo260 SimplePrepare(String lizenzdatei, Boolean force)
    {
      if (force)
        return licence.PrepareForce(lizenzdatei, Marshal.PtrToStringUni(Marshal.SecureStringToBSTR(secureKey)));
      else
        return licence.Prepare(lizenzdatei, Marshal.PtrToStringUni(Marshal.SecureStringToBSTR(secureKey)));
    }

    public String Prepare()
    {
      return Prepare(false);
    }

    /// <summary>
    /// Opens the file named in m_Status. Any failure first marks the status LizenzFehlerhaft, and a
    /// date check failure then overrides that with SystemdatumManipuliert. Status codes not listed
    /// below return "ERROR".
    /// </summary>
    public String Prepare(Boolean force)
    {
      String retVal = "";
      LicenceProtector.LPStatusEasyGo260 st = SimplePrepare(m_Status.Lizenzdatei, force);
      if (st == LicenceProtector.LPStatusEasyGo260.spsNoError)
        return retVal;
      
      m_Status.Status = CheckStatus.EStatus.LizenzFehlerhaft;
      
      switch (st)
      {
        case LicenceProtector.LPStatusEasyGo260.spsLicFileNoLic:
          return String.Format(Properties.Resources.LizenzdateiNichtGefunden, m_Status.Lizenzdatei);
        case LicenceProtector.LPStatusEasyGo260.spsLicFileInvalid:
          return String.Format(Properties.Resources.LizenzdateiUngueltig, m_Status.Lizenzdatei);
        case LicenceProtector.LPStatusEasyGo260.spsAccessKeyWrong:
          return String.Format(Properties.Resources.CodeUngueltig, m_Status.Lizenzdatei);
        case LicenceProtector.LPStatusEasyGo260.spsCustomerLicenseTampered:
          return String.Format(Properties.Resources.LizenzdateiUngueltig, m_Status.Lizenzdatei);
        case LicenceProtector.LPStatusEasyGo260.spsLicFileMaxDateFail:
            m_Status.Status = CheckStatus.EStatus.SystemdatumManipuliert;
            return Properties.Resources.SystemdatumManipuliert;
      }

      return "ERROR";
    }

    public String Quit()
    {
      String retVal = "";
      if (licence.Quit() != LicenceProtector.LPStatusEasyGo260.spsNoError)
        return Properties.Resources.LizenzQuitFehler;
      return retVal;
    }

    /// <summary>
    /// Only spsNoError returns empty. A used installation code gets its own message, and every
    /// other status returns KeyFalsch.
    /// </summary>
    public String ApplyActivation(String key)
    {
      LicenceProtector.LPStatusEasyGo260 retVal = licence.ApplyActivationKey(key);
      switch (retVal)
      {
        case LicenceProtector.LPStatusEasyGo260.spsNoError:
          return "";
        case LicenceProtector.LPStatusEasyGo260.spsInstCodeUsed:
          return Properties.Resources.KeyBenutzt;
        case LicenceProtector.LPStatusEasyGo260.spsInstCodeInvalid:
          return Properties.Resources.KeyFalsch;
        default:
          return Properties.Resources.KeyFalsch;
      }
    }

    /// <summary>
    /// Opens the file, deactivates one user's entry in a module, then removes the deactivated
    /// entries. Once the open has succeeded, Quit is called on every path. A failed open returns
    /// the Prepare message unchanged, and either later failure returns the same formatted error
    /// naming the user and the module.
    /// </summary>
    public String Remove(String modul, String user)
    {
      String retVal = Prepare();
      if (retVal.Length > 0)
        return retVal;

      LicenceProtector.LPStatusEasyGo260 res = licence.DeactivateEntry(modul, user);
      if (res != LicenceProtector.LPStatusEasyGo260.spsNoError)
      {
        Quit();
        return String.Format(Properties.Resources.FehlerBenutzerDeaktivieren, user, modul);
      }
      res = licence.RemoveDeactivated(modul);
      Quit();
      if (res != LicenceProtector.LPStatusEasyGo260.spsNoError)
        return String.Format(Properties.Resources.FehlerBenutzerDeaktivieren, user, modul);

      return retVal;
    }
  }
}
