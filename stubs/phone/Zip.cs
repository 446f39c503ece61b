// Stand-in for Salient.SharpZipLib (SharpZipLib over Silverlight's isolated storage): IsolatedFastZip zips the files of
// a folder of the isolated store and extracts a zip into one, handing on to SharpZipLib. Called members only.
using System;
using System.IO;
using System.IO.IsolatedStorage;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;

namespace Salient.SharpZipLib.Zip
{
    public class IsolatedFastZip
    {
        public enum Overwrite { Prompt, Never, Always }
        public delegate bool ConfirmOverwriteDelegate(string fileName);

        // entries are named as in the folder; fileFilter is SharpZipLib's name filter (regular expressions)
        public void CreateZip(string zipFileName, string sourceDirectory, bool recurse, string fileFilter)
        {
            IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication();
            string folder = Path.GetDirectoryName(zipFileName);
            if (folder != "") store.CreateDirectory(folder);
            using (ZipOutputStream zip = new ZipOutputStream(store.CreateFile(zipFileName)))
                Add(zip, store, sourceDirectory, "", recurse, fileFilter == null ? null : new NameFilter(fileFilter));
        }

        private static void Add(ZipOutputStream zip, IsolatedStorageFile store, string folder, string prefix, bool recurse, NameFilter filter)
        {
            foreach (string name in store.GetFileNames(folder + "/*"))
            {
                if (filter != null && !filter.IsMatch(name)) continue;
                zip.PutNextEntry(new ZipEntry(prefix + name));
                using (Stream file = store.OpenFile(folder + "/" + name, FileMode.Open, FileAccess.Read)) file.CopyTo(zip);
            }
            if (recurse)
                foreach (string sub in store.GetDirectoryNames(folder + "/*")) Add(zip, store, folder + "/" + sub, prefix + sub + "/", true, filter);
        }

        // the filters and dates are not used: the app passes none
        public void ExtractZip(Stream inputStream, string targetDirectory, Overwrite overwrite, ConfirmOverwriteDelegate confirmDelegate, string fileFilter, string directoryFilter, bool restoreDateTime, bool isStreamOwner)
        {
            IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication();
            using (ZipInputStream zip = new ZipInputStream(inputStream) { IsStreamOwner = isStreamOwner })
            {
                ZipEntry entry;
                while ((entry = zip.GetNextEntry()) != null)
                {
                    string path = targetDirectory + "/" + entry.Name.TrimEnd('/');
                    store.CreateDirectory(entry.IsDirectory ? path : Path.GetDirectoryName(path));
                    if (entry.IsDirectory) continue;
                    if (store.FileExists(path) && overwrite != Overwrite.Always && (overwrite == Overwrite.Never || confirmDelegate == null || !confirmDelegate(path))) continue;
                    using (Stream file = store.CreateFile(path)) zip.CopyTo(file);
                }
            }
        }
    }
}
