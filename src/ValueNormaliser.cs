/// <summary>
/// Converts between a value in the Min–Max range and a 0–1 fraction, clamping only in the forward
/// direction; e.g. with Min 10 and Max 30, the value 25 gives 0.75, and 0.75 gives 25 back.
/// </summary>
public static class ValueNormaliser {



	public static float GetNormalisedValue(float Min, float Max, float DiapasonValue)
	{
		if(DiapasonValue>Max)
		{
			DiapasonValue=Max;
		}

		if(DiapasonValue<Min)
		{
			DiapasonValue=Min;
		}

		float Overhand = Max-Min;
		float Underhand = DiapasonValue-Min;


		float temp = Overhand/100;
		float TargetValue =  Underhand/temp /100;

		return TargetValue;
				
	}

	public static float GetDiapasonValue(float Min, float Max, float NormalisedValue)
	{
		float Overhand = Max-Min;
		float temp = Overhand/100;
		float TargetValue = Min + NormalisedValue*100*temp;
		return TargetValue;
	}
	
}
