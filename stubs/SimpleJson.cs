// Stand-in for SimpleJson: the one call the game makes, handed on to System.Text.Json.
namespace SimpleJson
{
    public static class SimpleJson
    {
        public static T DeserializeObject<T>(string json) => System.Text.Json.JsonSerializer.Deserialize<T>(json);
    }
}
