/*
 * Shows round trips of one model through Json.NET: JNSimpleObjectSample serializes to a JSON
 * string and back, while JNBsonSample writes binary BSON to a memory stream, logs it as Base64 and
 * reads it back. Both fill in the same JNSimpleObjectModel values and log a field of the result.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;


namespace RenleRa.Json.Examples
{
    #region JNSimpleObjectSample

    public class JNSimpleObjectSample
    {

        public void Sample()
        {
            JNSimpleObjectModel obj = new JNSimpleObjectModel()
            {
                IntValue = 5,
                FloatValue = 4.98f,
                StringValue = "Simple Object",
                IntList = new List<int>() { 4, 7, 25, 34 },
                ObjectType = JNObjectType.BaseClass
            };

            string json = JsonConvert.SerializeObject(obj);

            JNSimpleObjectModel obj2 = JsonConvert.DeserializeObject<JNSimpleObjectModel>(json);
            // The list set above holds four numbers, so a faithful round trip logs 4.
            Debug.Log(obj2.IntList.Count);
        }
    }

    #endregion


    #region JNBsonSample

    public class JNBsonSample
    {

        public void Sample()
        {
            JNSimpleObjectModel obj = new JNSimpleObjectModel()
            {
                IntValue = 5,
                FloatValue = 4.98f,
                StringValue = "Simple Object",
                IntList = new List<int>() { 4, 7, 25, 34 },
                ObjectType = JNObjectType.BaseClass
            };

            // data carries the serialized bytes from the writing block into the reading block.
            byte[] data = new byte[0];
            // serialize JSON to a bson
            using (MemoryStream ms = new MemoryStream())
            {
                using (BsonWriter writer = new BsonWriter(ms))
                {
                    JsonSerializer serializer = new JsonSerializer();
                    serializer.Serialize(writer, obj);
                }
                // ToArray runs after the writer's using block has ended, so it copies the bytes of
                // the finished document.
                data = ms.ToArray();
                // Base64 turns the binary BSON into printable text for the log.
                string s = System.Convert.ToBase64String(data);
                Debug.Log(s);
            }

            // deserialize Bson...
            JNSimpleObjectModel obj2;
            using (MemoryStream ms = new MemoryStream(data))
            {
                using (BsonReader reader = new BsonReader(ms))
                {
                    JsonSerializer serializer = new JsonSerializer();
                    obj2 = serializer.Deserialize<JNSimpleObjectModel>(reader);
                }
            }

            if (obj2 != null)
            {
                Debug.Log(obj2.StringValue);
            }

        }
    }

    #endregion


    #region Models

    // Property sample
    public class JNSimpleObjectModel
    {
        /// <summary>
        /// These are plain auto-properties; Json.NET maps each public property to a field of the
        /// same name.
        /// </summary>
        public int IntValue { get; set; }
        public float FloatValue { get; set; }
        public string StringValue { get; set; }
        public List<int> IntList { get; set; }
        public JNObjectType ObjectType { get; set; }
    }

    /// <summary>
    /// Adds one string property to all the JNSimpleObjectModel properties.
    /// </summary>
    public class JNSubClassModel : JNSimpleObjectModel
    {
        public string SubClassStringValue { get; set; }
    }
    #endregion
}
