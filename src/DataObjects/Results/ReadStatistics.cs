namespace Cognex.GalnoRia.DataMan.DataObjects
{
	/// <summary>Buffered-image entry of the status statistics: the device buffer slot of a result's image.</summary>
	public class ImageSlot
	{
		/// <summary>Buffer slot on the device (1 and up).</summary>
		public int Slot { get; private set; }
		/// <summary>General status of the read the image belongs to.</summary>
		public DataManResultAvailability Status { get; private set; }
		/// <summary>Bytes of a small image of the read, or null.</summary>
		public byte[] Thumbnail { get; private set; }

		public ImageSlot(int imageSlot, DataManResultAvailability generalStatus, byte[] thumbnail)
		{
			Slot = imageSlot;
			Status = generalStatus;
			Thumbnail = thumbnail;
		}
	}

	/// <summary>Read counters of one result, added to the status statistics.</summary>
	public class ReadStats
	{
		/// <summary>True when the counts are the device's running totals, false when they count one result.</summary>
		public bool Absolute { get; private set; }
		public int ReadsWithCode { get; private set; }
		public int ReadsWithoutCode { get; private set; }
		public int MissedTriggers { get; private set; }
		public int TotalMissedTriggers { get; private set; }
		public int TotalBufferOverflows { get; private set; }
		public int TotalTriggerOverruns { get; private set; }
		public int PassedValidations { get; private set; }
		public int FailedValidations { get; private set; }
		/// <summary>Symbols in the result.</summary>
		public int ItemCount { get; private set; }

		public ReadStats(bool absolute, int readsWithCode, int readsWithoutCode, int missedTriggers, int totalMissedTriggers,
			int totalBufferOverflows, int totalTriggerOverruns, int passedValidations, int failedValidations, int itemCount)
		{
			Absolute = absolute;
			ReadsWithCode = readsWithCode;
			ReadsWithoutCode = readsWithoutCode;
			MissedTriggers = missedTriggers;
			TotalMissedTriggers = totalMissedTriggers;
			TotalBufferOverflows = totalBufferOverflows;
			TotalTriggerOverruns = totalTriggerOverruns;
			PassedValidations = passedValidations;
			FailedValidations = failedValidations;
			ItemCount = itemCount;
		}
	}
}
