// The background thread (ClsBRIRORENThread, namespace BRIROREN) names the flat-panel results as
// FlatContentProcess.FPProcessResults, i.e. through the last part of their namespace.
global using FlatContentProcess = BRIROREN.Proc.FlatContentProcess;
