// Stand-in for XNA's TitleContainer: opens a file of the program's own folder.
using System;
using System.IO;

namespace Microsoft.Xna.Framework
{
    public static class TitleContainer
    {
        public static Stream OpenStream(string name)
        {
            if (Path.IsPathRooted(name))
                throw new ArgumentException("The name must be relative to the program's folder", nameof(name));
            return File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name));
        }
    }
}
