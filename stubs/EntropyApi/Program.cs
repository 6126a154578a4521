// A stand-in for the random-value service that Randomizer calls; it is not the service itself.
using System;
using System.Security.Cryptography;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

var app = WebApplication.Create(args);
const string letters = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";

// Read the form's "length": null where it is missing, not a number or below 1
static int? Length(HttpRequest request) {
  return request.HasFormContentType && int.TryParse(request.Form["length"], out var length) && length > 0
    ? length : null;
}

// A key of random letters and digits
app.MapPost("/API/GenerateKey", (HttpRequest request) => Length(request) is int length
  ? Results.Text(RandomNumberGenerator.GetString(letters, length))
  : Results.BadRequest());

// A random uint as decimal text
app.MapPost("/API/GenerateUInt", () =>
  Results.Text(BitConverter.ToUInt32(RandomNumberGenerator.GetBytes(4)).ToString()));

// Random bytes as Base64 text
app.MapPost("/API/GenerateBytes", (HttpRequest request) => Length(request) is int length
  ? Results.Text(Convert.ToBase64String(RandomNumberGenerator.GetBytes(length)))
  : Results.BadRequest());

app.Run();
