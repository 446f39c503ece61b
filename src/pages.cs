/*
 * Keeps the ordered, observable list of pages for the folder named by App.document and persists it
 * there as pages.xml. Load replaces the list from that file, creating the folder and an empty
 * pages file first when they are missing. Save writes each page's info under a root holding name,
 * updated, size and bkp. Remove by index records the page number in deleted before dropping it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Xml.Linq;

namespace handScan
{
  public sealed class pages : ObservableCollection<page>
  {
    /// <summary>
    /// Numbers of pages removed through Remove(int), in removal order; calling the base RemoveAt or
    /// Remove(page) does not add to it.
    /// </summary>
    public List<int> deleted = new List<int>();
    public int size;
    public DateTime updated;
    public bool bkp;

    public pages()
    {
    }

    /// <summary>
    /// bkp, size and updated are optional and keep their current values when absent; an unparsable
    /// value throws from the XAttribute conversion.
    /// </summary>
    public void Load()
    {
      XDocument xdocument = null;
      IsolatedStorageFileStream storageFileStream1 = null;
      if (!App.store.DirectoryExists(App.document))
        App.store.CreateDirectory(App.document);
      if (App.store.FileExists(App.document + "/pages.xml"))
      {
        storageFileStream1 = new IsolatedStorageFileStream(App.document + "/pages.xml", FileMode.Open, App.store);
        xdocument = XDocument.Load(storageFileStream1);
        storageFileStream1.Close();
      }
      else
      {
        xdocument = new XDocument(new XElement("pages", new XAttribute("name", App.document)));
        IsolatedStorageFileStream storageFileStream2 = new IsolatedStorageFileStream(App.document + "/pages.xml", FileMode.Create, App.store);
        xdocument.Save(storageFileStream2);
        storageFileStream2.Close();
      }
      XAttribute bkpAttribute = xdocument.Element("pages").Attribute("bkp");
      if (bkpAttribute != null)
        this.bkp = (bool) bkpAttribute;
      XAttribute sizeAttribute = xdocument.Element("pages").Attribute("size");
      if (sizeAttribute != null)
        this.size = (int) sizeAttribute;
      XAttribute updatedAttribute = xdocument.Element("pages").Attribute("updated");
      if (updatedAttribute != null)
        this.updated = (DateTime) updatedAttribute;
      // Pages are built lazily during enumeration after Clear, so a malformed page element throws
      // midway and leaves the list partly filled.
      IEnumerable<page> pages = xdocument.Descendants("page").Select<XElement, page>(x => new page(x));
      this.Clear();
      using (IEnumerator<page> enumerator = pages.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          page current = enumerator.Current;
          this.Add(current);
        }
      }
    }

    public void Remove(int index)
    {
      this.deleted.Add(this[index].num);
      this.RemoveAt(index);
    }

    /// <summary>
    /// Returns false on any exception instead of throwing.
    /// </summary>
    public bool Save()
    {
      try
      {
        using (IEnumerator<page> enumerator = this.GetEnumerator())
        {
          while (enumerator.MoveNext())
          {
            page current = enumerator.Current;
            current.edited = false;
            // Adds each page's size in whole kilobytes to the total, e.g. 1500 bytes adds 1 and
            // 900 adds 0.
            this.size += current.size / 1024;
          }
        }
        // updated is written in the round-trip "o" format so the DateTime conversion in Load can
        // read it back.
        XElement xelement = new XElement("pages", new XAttribute("name", App.document), new XAttribute("updated", this.updated.ToString("o")), new XAttribute("size", this.size.ToString()), new XAttribute("bkp", this.bkp.ToString()), this.Select<page, XElement>(p => p.info));
        IsolatedStorageFileStream storageFileStream = new IsolatedStorageFileStream(App.document + "/pages.xml", FileMode.Create, App.store);
        xelement.Save(storageFileStream);
        storageFileStream.Close();
        using (IEnumerator<page> enumerator = this.GetEnumerator())
        {
          while (enumerator.MoveNext())
          {
            page current = enumerator.Current;
            current.edited = false;
          }
        }
        return true;
      }
      catch
      {
        return false;
      }
    }
  }
}
