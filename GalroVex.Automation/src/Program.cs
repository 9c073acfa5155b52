/*
 * Reads an automation request from standard input, loads its FIT data, runs the script and writes
 * the reply to standard output, exiting with 2 for an unreadable request and 3 for unreadable FIT
 * data.
 */
using GalroVex.Automation;
using GalroVex.Data;
using GalroVex.Data.Automation;

class Program
{
  static async Task<int> Main(string[] args)
  {
    var stdout = Console.OpenStandardOutput();
    try
    {
      // The raw stdout stream was opened above, so sending Console writes to stderr keeps other
      // output out of the reply stream.
      Console.SetOut(Console.Error);

      var request = AutomationProtocol.ReadRequest(Console.OpenStandardInput());
      if (request == null)
        return 2;

      var fit = (await ActivityReader.ReadAsync(request.Fit))
        .Match(r => r.Fit, _ => null);
      if (fit == null)
        return 3;

      AutomationProtocol.WriteReply(stdout, ScriptRunner.Run(request.Code, fit));
      return 0;
    }
    finally
    {
      stdout?.Dispose();
    }
  }
}
