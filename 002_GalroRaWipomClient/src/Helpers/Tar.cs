/*
 * Unpacks tar archives, gzip-compressed or not, from a path or a stream into an output directory.
 * Gzip input is fully decompressed into memory, because the tar reader needs a seekable stream.
 * The reader walks 512-byte headers, taking each entry's name and octal size, then creates folders
 * and writes regular files. It skips entries whose resolved path falls outside the output
 * directory.
 */
using System;
using System.IO;
using System.IO.Compression;
namespace GalroRa.WipomClient.Helpers
{
  public class Tar
  {
    public static void ExtractTarGz(String filename, String outputDir)
    {
      using (var stream = File.OpenRead(filename))
        ExtractTarGz(stream, outputDir);
    }

    public static void ExtractTarGz(Stream stream, String outputDir)
    {

      //gzip decompress
      using (GZipStream gzipStream = new GZipStream(stream, CompressionMode.Decompress))
      {
        {
          //first need to decompress the gzip stream to tar
          //because it could be stream where seek is not allowed so sequence of seeks is required by current algorithm
          using( MemoryStream tarStream = new MemoryStream())
          {
            int chunkSize = 4096;
            int size;
            byte[] buffer = new byte[chunkSize];
            do
            {
              size = gzipStream.Read(buffer, 0, chunkSize);
              tarStream.Write(buffer, 0, size);
            } while (size > 0);//0 means the stream has finished
            // Rewinds so the tar reader starts at the first header.
            tarStream.Seek(0, SeekOrigin.Begin);
            ExtractTar(tarStream, outputDir);
          }

        }
      }
    }

    public static void ExtractTar(String filename, String outputDir)
    {
      using (var stream = File.OpenRead(filename))
        ExtractTar(stream, outputDir);
    }

    public static void ExtractTar(Stream stream, String outputDir)
    {
      byte[] buffer = new byte[100];
      while (true)
      {
        // The loop ends when a header's name is blank after trimming NULs, as in the zero-filled
        // end-of-archive blocks.
        stream.Read(buffer, 0, 100);
        String name = System.Text.Encoding.ASCII.GetString(buffer).Trim('\0');
        if (String.IsNullOrWhiteSpace(name))
          break;
        // The 24 bytes skipped here are the mode, uid and gid fields of the header.
        stream.Seek(24, SeekOrigin.Current);
        stream.Read(buffer, 0, 12);
        // The size field is octal text, so "0000000144" parses to 100 bytes.
        long size = Convert.ToInt64(System.Text.Encoding.UTF8.GetString(buffer, 0, 12).Trim('\0').Trim(), 8);
        // 100 + 24 + 12 + 376 makes 512, so the stream now sits at the entry's data.
        stream.Seek(376L, SeekOrigin.Current);
        var output = Path.Combine(outputDir, name);
        if (!IsInsideDirectory(output, outputDir))
        {
          // A rejected entry's data is skipped so the next header still lines up.
          stream.Seek(size, SeekOrigin.Current);
        }
        else
        {
        if (!Directory.Exists(Path.GetDirectoryName(output)))
          Directory.CreateDirectory(Path.GetDirectoryName(output));

        // A name ending in "/" is a directory entry, already created by the step above.
        if (!name.EndsWith("/", StringComparison.InvariantCulture))
        {
          using (FileStream fileStream = File.Open(output, FileMode.Create, FileAccess.Write))
          {
            byte[] buf = new byte[size];
            stream.Read(buf, 0, buf.Length);
            fileStream.Write(buf, 0, buf.Length);

          }
        }
        }
        var pos = stream.Position;

        // Pads to the next 512-byte boundary: a position of 1212 gives 1212 % 512 = 188, an offset
        // of 324, and the next header at 1536.
        var offset = 512 - (pos % 512);
        if (offset == 512)
          offset = 0;
        //position to next file
        stream.Seek(offset, SeekOrigin.Current);
      }
    }

    private static bool IsInsideDirectory(String path, String baseDir)
    {
      // Adds a trailing separator so a sibling such as "out2" does not match a root of "out". The
      // prefix test ignores case.
      var root = Path.GetFullPath(String.IsNullOrEmpty(baseDir) ? "." : baseDir);
      if (!root.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
        root += Path.DirectorySeparatorChar;
      return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
    }
  }
}
