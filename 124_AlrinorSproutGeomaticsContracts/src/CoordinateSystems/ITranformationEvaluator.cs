namespace Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems
{
	// Token: 0x0200006B RID: 107
	public interface ITranformationEvaluator
	{
		// Token: 0x0600035F RID: 863
		void ApplyBackward(double inputX, double inputY, double inputZ, out double outputX, out double outputY, out double outputZ);

		// Token: 0x06000367 RID: 871
		void ApplyForward(double inputX, double inputY, double inputZ, out double outputX, out double outputY, out double outputZ);

		// Token: 0x06000374 RID: 884
		void Conformal3DApplyBackward(double inputX, double inputY, double inputZ, out double outputX, out double outputY, out double outputZ);

		// Token: 0x06000377 RID: 887
		void Conformal3DApplyForward(double inputX, double inputY, double inputZ, out double outputX, out double outputY, out double outputZ);
	}
}
