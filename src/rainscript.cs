/*
 * After each frame's updates, removes every particle whose energy is above burstEnergy from a
 * legacy particle emitter. When explosionObject is set, it spawns a copy at each removed
 * particle's position.
 */
using System;
using UnityEngine;

[Serializable]
public class rainscript : MonoBehaviour {
	public float burstEnergy;
	public Transform explosionObject;
	public rainscript() {
		this.burstEnergy = 10;
	}
	public virtual void LateUpdate() {
		Particle[] particles = this.particleEmitter.particles;
		int[] keptIndices = new int[particles.Length];
		int keptCount = 0;
		int index;
		for (index = 0; index < this.particleEmitter.particleCount; index++) {
			// The test is strictly greater, so with the default of 10 a particle at exactly 10
			// energy is kept.
			if (!(particles[index].energy <= this.burstEnergy)) {
				particles[index].color = Color.yellow;
				if (this.explosionObject) {
					UnityEngine.Object.Instantiate(this.explosionObject, particles[index].position, Quaternion.identity);
				}
			} else {
				keptIndices[keptCount] = index;
				keptCount++;
			}
		}
		// Rebuilds the array from the kept indices in their original order; with energies 12, 5
		// and 11, only the second particle survives.
		Particle[] particlesLeft = new Particle[keptCount];
		int i;
		for (i = 0; i < keptCount; i++) {
			particlesLeft[i] = particles[keptIndices[i]];
		}
		this.particleEmitter.particles = particlesLeft;
	}
	public virtual void Main() {}
}
