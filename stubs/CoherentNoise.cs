// Stand-in for the CoherentNoise library: BoundBlock imports the namespace and calls nothing from it.
namespace CoherentNoise { }
