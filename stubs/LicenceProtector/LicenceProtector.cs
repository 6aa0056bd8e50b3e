// Stand-in for the licence library LicenceProtector (EasyGo 2.60), a third-party COM component
// that no package registry serves. It holds only the types and members that FenbeFen's Lizenz.cs
// calls. It is the licence check and it always refuses: no licence file is ever opened, so every
// member that reads an opened licence answers what an unopened one has. GetInstCode is not a
// check: it computes this machine's installation code for the given code type.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace LicenceProtector
{
  public enum LPSecurityLevelEasyGo260
  {
    spsLicNumCheck = 1
  }

  public enum LPLanguageEasyGo260
  {
    lpleEnglish = 0,
    lpleGerman = 1,
    lpleFrench = 2
  }

  public enum LPCopyProtectEasyGo260
  {
    spcpNone = 0,
    spcpFixedIntranetIP = 5,
    spcpFloatingIntranetIP = 6
  }

  public enum LPStatusEasyGo260
  {
    spsNoError = 0,
    spsLicFileNoLic,
    spsLicFileInvalid,
    spsAccessKeyWrong,
    spsCustomerLicenseTampered,
    spsLicFileMaxDateFail,
    spsInstCodeUsed,
    spsInstCodeInvalid
  }

  public interface LicProtectorEasyGo260
  {
    LPSecurityLevelEasyGo260 SecurityLevel { get; set; }
    string Projectname { get; }
    void SetLanguage(LPLanguageEasyGo260 language);
    LPStatusEasyGo260 Prepare(string licFile, string key);
    LPStatusEasyGo260 PrepareForce(string licFile, string key);
    LPStatusEasyGo260 Validate(string module, string entry, bool demo);
    LPStatusEasyGo260 ApplyActivationKey(string key);
    LPStatusEasyGo260 DeactivateEntry(string module, string entry);
    LPStatusEasyGo260 RemoveDeactivated(string module);
    LPStatusEasyGo260 Quit();
    string GetCustomer();
    string GetManufacturer();
    LPCopyProtectEasyGo260 GetCopyProtection();
    int GetLicFileID();
    int GetLicFileVersion();
    DateTime GetLicFileDate();
    string GetInstCode(LPCopyProtectEasyGo260 codeType);
    string GetModuleList(bool onlyLicensed, bool onlyDemo);
    string GetVal(string module, string field);
    int RemainingLicences(string module);
    int RemainingDays(string module);
    string GetEntriesOfModule(string module, bool active, string separator);
  }

  public class LicProtectorEasyGo260Class : LicProtectorEasyGo260
  {
    public LPSecurityLevelEasyGo260 SecurityLevel { get; set; }
    public string Projectname { get { return string.Empty; } }

    public void SetLanguage(LPLanguageEasyGo260 language)
    {
    }

    public LPStatusEasyGo260 Prepare(string licFile, string key)
    {
      // No key opens a licence here.
      return File.Exists(licFile) ? LPStatusEasyGo260.spsAccessKeyWrong : LPStatusEasyGo260.spsLicFileNoLic;
    }

    public LPStatusEasyGo260 PrepareForce(string licFile, string key)
    {
      return Prepare(licFile, key);
    }

    public LPStatusEasyGo260 Validate(string module, string entry, bool demo)
    {
      return LPStatusEasyGo260.spsLicFileNoLic;
    }

    public LPStatusEasyGo260 ApplyActivationKey(string key)
    {
      return LPStatusEasyGo260.spsInstCodeInvalid;
    }

    public LPStatusEasyGo260 DeactivateEntry(string module, string entry)
    {
      return LPStatusEasyGo260.spsLicFileNoLic;
    }

    public LPStatusEasyGo260 RemoveDeactivated(string module)
    {
      return LPStatusEasyGo260.spsLicFileNoLic;
    }

    public LPStatusEasyGo260 Quit()
    {
      return LPStatusEasyGo260.spsNoError;
    }

    public string GetCustomer() { return string.Empty; }
    public string GetManufacturer() { return string.Empty; }
    public LPCopyProtectEasyGo260 GetCopyProtection() { return LPCopyProtectEasyGo260.spcpNone; }
    public int GetLicFileID() { return 0; }
    public int GetLicFileVersion() { return 0; }
    public DateTime GetLicFileDate() { return DateTime.MinValue; }
    public string GetModuleList(bool onlyLicensed, bool onlyDemo) { return null; }
    public string GetVal(string module, string field) { return string.Empty; }
    public int RemainingLicences(string module) { return 0; }
    public int RemainingDays(string module) { return 0; }
    public string GetEntriesOfModule(string module, bool active, string separator) { return null; }

    /// <summary>
    /// Installation code of this machine for the code type: derived from the machine name, the
    /// same on every call, different per code type.
    /// </summary>
    public string GetInstCode(LPCopyProtectEasyGo260 codeType)
    {
      using (SHA1 sha = SHA1.Create())
      {
        byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + (int)codeType));
        StringBuilder code = new StringBuilder();
        for (int i = 0; i < 10; i++)
        {
          if (i > 0 && i % 2 == 0)
            code.Append('-');
          code.Append(hash[i].ToString("X2"));
        }
        return code.ToString();
      }
    }
  }
}
