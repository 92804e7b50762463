/*
 * Extension helpers that write a data-contract object to a JSON file and read it back. Failure is
 * reported as a return value instead of an exception.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

internal static class JsonFileStorage
{
    public static int SaveToJsonFile<T>(this T obj, string path)
    {
        // The parent folder is created first so File.Open can create the file under a folder that
        // does not exist yet. This runs outside the try, so an error here reaches the caller
        // rather than returning -1.
        if (!Directory.Exists(Path.GetDirectoryName(path)))
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
        }

        try
        {
            // FileMode.Create replaces any existing file at path.
            using (var fs = File.Open(path, FileMode.Create))
            {
                var jsonSerializer = new DataContractJsonSerializer(typeof(T));
                jsonSerializer.WriteObject(fs, obj);
                return 0; // Success
            }
        }
        catch (InvalidDataContractException)
        {
            return -1;
        }
        catch (SerializationException)
        {
            return -1;
        }
        catch
        {
            return -1;
        }
    }

    public static T LoadFromJsonFile<T>(string path)
    {
        try
        {
            using (var fs = File.Open(path, FileMode.Open))
            {
                var jsonSerializer = new DataContractJsonSerializer(typeof(T));
                return (T)jsonSerializer.ReadObject(fs);
            }
        }
        catch
        {
            // A missing file or unreadable content gives default(T), which is null for reference
            // types, so callers must check for it.
            return default(T);
        }
    }
}
