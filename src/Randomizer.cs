using System;
using System.Net;
using System.Configuration;
using RestSharp;
 
namespace RdRandom {
  using System;
    using System.Security.Cryptography;
    using RestSharp;

    public class Randomizer {
      #region Constants
 
      /// <summary>
      /// The AppSettings "URL" entry, when present, replaces the default address; it is read again
      /// on every request.
      /// </summary>
      private static String BaseURL {
        get {
          // Get the URL from the config file
          if (ConfigurationManager.AppSettings["URL"] != null) {
            return ConfigurationManager.AppSettings["URL"];
          }
 
          // Use the Base Url
          return "https://entropy-api.example/API/";
        }
      }

      #endregion
  public static string GenerateKey(int length) {
        // Create the client and request objects
        RestClient client = GetClient();
        var request = new RestRequest("GenerateKey");
 
        // Configure the endpoint options
        request.Method = Method.POST;
 
        // Add the URL parameters
        request.AddParameter("length", length);
 
         // Execute the API request
       IRestResponse response = client.Execute(request);
 
        // Ensure the request completed ok
        if (response.StatusCode != HttpStatusCode.OK) {
          // Any status other than 200 is a failure, including other 2xx codes; ErrorMessage is
          // empty unless the transport itself failed.
          throw new Exception(response.StatusDescription + "; " + response.ErrorMessage);
        }
 
        return response.Content;
      }
  public static uint GenerateUInt() {
        // Create the client and request objects
        RestClient client = GetClient();
        var request = new RestRequest("GenerateUInt");
 
        // Configure the endpoint options
        request.Method = Method.POST;

        // Execute the API request
        IRestResponse response = client.Execute(request);
 
        // Ensure the request completed ok
        if (response.StatusCode != HttpStatusCode.OK) {
          throw new Exception(response.StatusDescription + "; " + response.ErrorMessage);
        }
 
        // The body must be the decimal text of the number; an empty body or a value outside 0 to
        // 4294967295 throws from Convert.
        return Convert.ToUInt32(response.Content);
      }


      public static byte[] GenerateBytes(int length) {
        // Create the client and request objects
        RestClient client = GetClient();
        var request = new RestRequest("GenerateBytes");
 
        // Configure the endpoint options
        request.Method = Method.POST;
 
        // Add the URL parameters
        request.AddParameter("length", length);
 
         // Execute the API request
       IRestResponse response = client.Execute(request);
 
        // Ensure the request completed ok
        if (response.StatusCode != HttpStatusCode.OK) {
          throw new Exception(response.StatusDescription + "; " + response.ErrorMessage);
        }
 
        // The service returns the bytes as Base64 text; a body that is not valid Base64 throws
        // FormatException here.
        return Convert.FromBase64String(response.Content);
    }
      #region Helper Methods
 
      /// <summary>
      /// A new client is built per call, so a config change takes effect on the next request.
      /// </summary>
      private static RestClient GetClient() {
        return new RestClient(BaseURL);
      }
 

      #endregion
  }

 
  
    
    
    
  
}
