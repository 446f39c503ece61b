/*
 * Turns a JSON string into a typed object and starts asynchronous GET or POST requests whose
 * completion goes to a caller-supplied callback.
 */
using System;
using System.IO;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Text;

namespace Dropbox
{
  public sealed class Helper
  {
    public static T Deserialize<T>(string jsonString)
    {
      // The text is encoded as UTF-16 bytes for the JSON reader, and the using block disposes the
      // stream once ReadObject returns.
      using (var stream = new MemoryStream(Encoding.Unicode.GetBytes(jsonString)))
      {
        //Create the serializer
        var inSerializer = new DataContractJsonSerializer(typeof (T));
        //Deserialize the object from the stream
        return (T) inSerializer.ReadObject(stream);
      }
    }
    public static void HttpWebRequestGet(AsyncCallback result, string url) {
        var httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
        httpWebRequest.Method = "GET";
        // The request is passed as the async state so the callback can take it from AsyncState and
        // call EndGetResponse.
        httpWebRequest.BeginGetResponse(result, httpWebRequest);
    }
    public static void HttpWebRequestPost(AsyncCallback result, string url) {
        var httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
        httpWebRequest.Method = "POST";
        // Only the request stream is opened here, so the callback must write the body, close the
        // stream and begin the response itself.
        httpWebRequest.BeginGetRequestStream(result, httpWebRequest);
    }
  }
}
