/*
 * Result codes for recording an event, with explicit values zero to five.
 */
namespace Analytics {
	public enum EventRecordStatus {
		Failed = 0,
		Recorded = 1,
		UniqueCountExceeded = 2,
		ParamsCountExceeded = 3,
		LogCountExceeded = 4,
		LoggingDelayed = 5
	}
}
