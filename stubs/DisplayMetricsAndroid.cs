// Stand-in for the device's display metrics: its density, 1 unless a run or a test sets it.
public static class DisplayMetricsAndroid {
	public static float Density=1;
}
