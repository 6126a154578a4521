using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using RdRandom;
using Xunit;

// Starts the stand-in service on 127.0.0.1:5081 for the run and stops it after
public class StandIn : IDisposable {
  public const string URL = "http://127.0.0.1:5081/API/";
  private readonly Process process;

  public StandIn() {
    // Start the stand-in copied into the test output
    var dll = Path.Combine(AppContext.BaseDirectory, "EntropyApi.dll");
    // This port must match URL and the probe below.
    process = Process.Start("dotnet", "\"" + dll + "\" --urls http://127.0.0.1:5081");

    // Wait until it answers
    for (var tries = 0; ; tries++) {
      try {
        new TcpClient("127.0.0.1", 5081).Dispose();
        break;
      } catch (SocketException) when (tries < 300) {
        Thread.Sleep(100);
      }
    }
    SetURL(URL);
  }

  // Set the library's "URL" setting, as its config file would
  public static void SetURL(string url) {
    var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
    // Removing first leaves the setting holding only the new url.
    config.AppSettings.Settings.Remove("URL");
    config.AppSettings.Settings.Add("URL", url);
    config.Save();
    // Drops the cached section so later reads see the saved value.
    ConfigurationManager.RefreshSection("appSettings");
  }

  public void Dispose() {
    process.Kill();
    process.WaitForExit();
  }
}

public class RandomizerTests : IClassFixture<StandIn> {
  [Fact]
  public void GenerateKeyGivesLengthCharacters() {
    Assert.Equal(16, Randomizer.GenerateKey(16).Length);
  }

  [Fact]
  public void GenerateUIntGivesRandomNumbers() {
    // Two random 32-bit values match with a chance of 1 in 2^32.
    Assert.NotEqual(Randomizer.GenerateUInt(), Randomizer.GenerateUInt());
  }

  [Fact]
  public void GenerateBytesGivesLengthBytes() {
    Assert.Equal(16, Randomizer.GenerateBytes(16).Length);
  }

  [Fact]
  public void LengthZeroThrowsWithTheStatus() {
    Assert.Contains("Bad Request", Assert.Throws<Exception>(() => Randomizer.GenerateKey(0)).Message);
    Assert.Contains("Bad Request", Assert.Throws<Exception>(() => Randomizer.GenerateBytes(0)).Message);
  }

  [Fact]
  public void URLIsReadOnEachRequest() {
    try {
      // Nothing listens on port 1: the transport's error shows
      StandIn.SetURL("http://127.0.0.1:1/API/");
      var error = Assert.Throws<Exception>(() => Randomizer.GenerateUInt());
      Assert.Contains("Connection refused", error.Message);
    } finally {
      StandIn.SetURL(StandIn.URL);
    }
    Assert.Equal(8, Randomizer.GenerateBytes(8).Length);
  }
}
