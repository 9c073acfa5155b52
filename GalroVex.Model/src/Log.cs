namespace GalroVex.Model;

/// <summary>
/// The app's log: each line goes to standard error with its level.
/// </summary>
public static class Log
{
    public static void Error(string message) => Write("ERROR", message);

    public static void Error(Exception exception) => Write("ERROR", exception.ToString());

    public static void Warn(string message) => Write("WARN", message);

    public static void Info(string message) => Write("INFO", message);

    private static void Write(string level, string message) =>
        Console.Error.WriteLine($"{DateTime.Now:HH:mm:ss} {level} {message}");
}
