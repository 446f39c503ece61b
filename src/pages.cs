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
    public List<int> deleted = new List<int>();
    public int size;
    public DateTime updated;
    public bool bkp;

    public pages()
    {
    }

    public void Load()
    {
      XDocument xdocument = (XDocument) null;
      IsolatedStorageFileStream storageFileStream1 = (IsolatedStorageFileStream) null;
      if (!App.store.DirectoryExists(App.document))
        App.store.CreateDirectory(App.document);
      if (App.store.FileExists(App.document + (object) "/pages.xml"))
      {
        storageFileStream1 = new IsolatedStorageFileStream(App.document + (object) "/pages.xml", FileMode.Open, App.store);
        xdocument = XDocument.Load((Stream) storageFileStream1);
        storageFileStream1.Close();
      }
      else
      {
        xdocument = new XDocument(new object[1]{ (object) new XElement((XName) "pages", (object) new XAttribute((XName) "name", (object) App.document)) });
        IsolatedStorageFileStream storageFileStream2 = new IsolatedStorageFileStream(App.document + (object) "/pages.xml", FileMode.Create, App.store);
        xdocument.Save((Stream) storageFileStream2);
        storageFileStream2.Close();
      }
      XAttribute xattribute1 = xdocument.Element((XName) "pages").Attribute((XName) "bkp");
      if (xattribute1 != null)
        this.bkp = (bool) xattribute1;
      XAttribute xattribute2 = xdocument.Element((XName) "pages").Attribute((XName) "size");
      if (xattribute2 != null)
        this.size = (int) xattribute2;
      XAttribute xattribute3 = xdocument.Element((XName) "pages").Attribute((XName) "updated");
      if (xattribute3 != null)
        this.updated = (DateTime) xattribute3;
      IEnumerable<page> pages = xdocument.Descendants((XName) "page").Select<XElement, page>(x => new page(x));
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
            this.size += current.size / 1024;
          }
        }
        XElement xelement = new XElement((XName) "pages", new object[5]{ (object) new XAttribute((XName) "name", (object) App.document), (object) new XAttribute((XName) "updated", (object) this.updated.ToString("o")), (object) new XAttribute((XName) "size", (object) this.size.ToString()), (object) new XAttribute((XName) "bkp", (object) this.bkp.ToString()), (object) this.Select<page, XElement>(p => p.info) });
        IsolatedStorageFileStream storageFileStream = new IsolatedStorageFileStream(App.document + (object) "/pages.xml", FileMode.Create, App.store);
        xelement.Save((Stream) storageFileStream);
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
