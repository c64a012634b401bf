/*
 * Runs each JSON sample with the console captured and checks the printed lines, which Logged
 * returns with empty ones dropped.
 */
using System;
using System.IO;
using RenleRa.Json.Examples;
using Xunit;

// The engine stand-in is static: tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class JsonSampleTests
{
	static string[] Logged (Action sample)
	{
		var output = new StringWriter ();
		TextWriter was = Console.Out;
		Console.SetOut (output);
		// The finally restores the previous writer even when the sample throws.
		try { sample (); } finally { Console.SetOut (was); }
		return output.ToString ().Split ('\n', StringSplitOptions.RemoveEmptyEntries);
	}

	[Fact]
	public void SimpleObjectSampleRoundTripsTheListThroughJson ()
	{
		Assert.Equal (new [] { "4" }, Logged (() => new JNSimpleObjectSample ().Sample ()));
	}

	[Fact]
	public void BsonSampleLogsTheDocumentAndReadsTheStringBack ()
	{
		string[] lines = Logged (() => new JNBsonSample ().Sample ());
		Assert.Equal (2, lines.Length);
		byte[] bson = Convert.FromBase64String (lines [0]);
		// BSON starts with the document's total length as a 32-bit integer, which must equal the
		// decoded byte count.
		Assert.Equal (bson.Length, BitConverter.ToInt32 (bson, 0));
		Assert.Equal ("Simple Object", lines [1]);
	}
}
