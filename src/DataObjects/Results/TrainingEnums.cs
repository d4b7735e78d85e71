namespace Cognex.GalnoRia.DataMan.Business
{
	/// <summary>Which symbology's training data a train-data command deletes or sends.</summary>
	public enum TrainData
	{
		All,
		TrainDataBarcode,
		TrainDataDM,
		TrainDataDotCode,
		TrainDataQR,
		TrainDataVericode
	}

	/// <summary>
	/// Trigger command sent to the device: start or stop a trigger, the learn modes, or a query
	/// of the hardware trigger's status.
	/// </summary>
	public enum TriggerState
	{
		Off,
		On,
		Autolearn,
		TimedLearnMode,
		Status
	}
}
