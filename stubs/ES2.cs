// Stand-in for the Easy Save 2 asset: each file holds its tags as one JSON object. The
// "&encrypt=...&password=..." parameters are accepted, but the data is kept unencrypted.
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;

public static class ES2
{
    public static bool Exists(string path) => File.Exists(Parse(path).file);

    public static void Save<T>(T data, string path) => Write(path, JsonSerializer.SerializeToNode(data));

    public static void Save<T>(T[] data, string path) => Write(path, JsonSerializer.SerializeToNode(data));

    public static T Load<T>(string path) => Read(path).Deserialize<T>();

    public static T[] LoadArray<T>(string path) => Read(path).Deserialize<T[]>();

    /// <summary>"file?tag=NAME&amp;..." gives the file, relative to the working folder, and the tag.</summary>
    static (string file, string tag) Parse(string path)
    {
        var parts = path.Split('?');
        var tag = parts.Length < 2 ? null : parts[1].Split('&').Select(p => p.Split('=')).FirstOrDefault(p => p[0] == "tag")?[1];
        return (parts[0], tag);
    }

    static JsonObject Tags(string file) => File.Exists(file) ? JsonNode.Parse(File.ReadAllText(file)).AsObject() : new JsonObject();

    static void Write(string path, JsonNode value)
    {
        var (file, tag) = Parse(path);
        var tags = Tags(file);
        tags[tag] = value;
        File.WriteAllText(file, tags.ToJsonString());
    }

    static JsonNode Read(string path)
    {
        var (file, tag) = Parse(path);
        return Tags(file)[tag] ?? throw new IOException($"No tag '{tag}' in {file}");
    }
}
