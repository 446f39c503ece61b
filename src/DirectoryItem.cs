/*
 * Pairs a directory path with its identifier as two settable strings, both filled by the
 * constructor.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
namespace SkyDrive
{
    public sealed class DirectoryItem
    {
        /// <summary>
        /// Stores both arguments as given, without checks, so null or empty values are kept.
        /// </summary>
        public DirectoryItem(string path, string id) { Directory = path; this.DirectoryId = id; }
        public String Directory { get; set; }
        public String DirectoryId { get; set; }
    }
}
