namespace Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems
{
	// Token: 0x02000044 RID: 68
	public interface IHelmertXYHEvaluator
	{
		// Token: 0x0600077C RID: 45
		void ApplyBackward(double inputX, double inputY, double inputZ, out double outputX, out double outputY, out double outputZ);

		// Token: 0x0600078A RID: 58
		void ApplyForward(double inputX, double inputY, double inputZ, out double outputX, out double outputY, out double outputZ);
	}
}
