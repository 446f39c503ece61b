/*
 * Keeps application settings as a list persisted in appsettings.xml in the application's user
 * isolated store. The constructor loads the file, creating an empty appsettings document when none
 * exists. Lookups scan the list in order and the first matching name wins. setSetting updates or
 * appends an entry and rewrites the whole file on every call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Windows;
using System.Xml.Linq;

namespace handScan
{
  public sealed class settings : List<setting>
  {
    private const string FileName = "appsettings.xml";

    public settings()
    {
      this.Load();
    }

    /// <summary>
    /// Replaces the list with every setting element in document order, so duplicate names stay as
    /// separate entries.
    /// </summary>
    public void Load()
    {
      IsolatedStorageFile userStoreForApplication = IsolatedStorageFile.GetUserStoreForApplication();
      XDocument xdocument = null;
      IsolatedStorageFileStream storageFileStream1 = null;
      if (userStoreForApplication.FileExists(FileName))
      {
        storageFileStream1 = new IsolatedStorageFileStream(FileName, FileMode.Open, userStoreForApplication);
        xdocument = XDocument.Load(storageFileStream1);
        storageFileStream1.Close();
      }
      else
      {
        xdocument = new XDocument(new XElement("appsettings"));
        IsolatedStorageFileStream storageFileStream2 = new IsolatedStorageFileStream(FileName, FileMode.Create, IsolatedStorageFile.GetUserStoreForApplication());
        xdocument.Save(storageFileStream2);
        storageFileStream2.Close();
      }
      IEnumerable<setting> settings = xdocument.Descendants("setting").Select<XElement, setting>(x => new setting(x));
      this.Clear();
      this.AddRange(settings);
    }

    /// <summary>
    /// Rewrites the whole file from the list; errors are shown in a message box rather than thrown,
    /// so setSetting callers carry on.
    /// </summary>
    private void Save()
    {
      try
      {
        XElement xelement = new XElement("appsettings", this.Select<setting, XElement>(s => s.info));
        IsolatedStorageFileStream storageFileStream = new IsolatedStorageFileStream(FileName, FileMode.Create, IsolatedStorageFile.GetUserStoreForApplication());
        xelement.Save(storageFileStream);
        storageFileStream.Close();
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    /// <summary>
    /// Returns null when no entry has the name.
    /// </summary>
    public string getSetting(string name)
    {
      using (List<setting>.Enumerator enumerator = this.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          setting current = enumerator.Current;
          if (current.name == name)
            return current.value;
        }
      }
      return null;
    }

    /// <summary>
    /// Same search as the one above, but returns defval when no entry matches.
    /// </summary>
    public string getSetting(string name, string defval)
    {
      using (List<setting>.Enumerator enumerator = this.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          setting current = enumerator.Current;
          if (current.name == name)
            return current.value;
        }
      }
      return defval;
    }

    /// <summary>
    /// Changes the first matching entry or appends a new one, then saves.
    /// </summary>
    public void setSetting(string name, string value)
    {
      using (List<setting>.Enumerator enumerator = this.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          setting current = enumerator.Current;
          if (current.name == name)
          {
            current.value = value;
            this.Save();
            return;
          }
        }
      }
      this.Add(new setting(name, value));
      this.Save();
    }
  }
}
