using System.Collections.Generic;
using System.IO;
using System.Numerics;
using DN = System.DoubleNumerics;

namespace checkCIF_DFT
{
    public interface ICloneable<T>
    {
        T Clone();
    }

    internal interface IAtomIdentity
    {
        string Label { get; set; }
        string Symbol { get; set; }
    }

    internal interface IAtomData : IAtomIdentity
    {
        float? FractX { get; }
        float? FractY { get; }
        float? FractZ { get; }
    }

    internal interface ICellParamData
    {
        float? CellLengthA { get; }
        float? CellLengthB { get; }
        float? CellLengthC { get; }
        float? CellAngleAlpha { get; }
        float? CellAngleBeta { get; }
        float? CellAngleGamma { get; }
    }

    internal interface ISpaceGroupData
    {
        int? NumberInternational { get; }
        string SymbolHermannMauguin { get; }
        string SymbolHall { get; }
        List<string> SymmetryOperations { get; }
        List<string> IgnoredSymmetryOperations { get; }
    }

    internal interface IStructureData : ICellParamData, ISpaceGroupData
    {
        string DataName { get; }
        List<CifAtomData> Atoms { get; }
    }

    internal interface IExperimentalData
    {
        float? TemperatureK { get; }
        float? Pressure { get; }
    }

    internal interface IDiffractionData
    {
        float? RFactor { get; }
    }

    internal interface ICoordConverter
    {
        Vector3 ConvertFractToCartesian(Vector3 vectorFract, Matrix4x4 cellMatrix);
        Vector3 ConvertCartesianToFract(Vector3 vectorCartesian, Matrix4x4 cellMatrix);
        Matrix4x4 GetMatrix(CellParameters cellParams);
    }

    internal interface ICoordConverterD
    {
        DN.Vector3 ConvertFractToCartesian(DN.Vector3 vectorFract, DN.Matrix4x4 cellMatrix);
        DN.Matrix4x4 GetMatrix(CellParametersD cellParams);
    }

    internal interface IStructureWriter
    {
        void Write(StreamWriter writer, Structure structure);
    }

    internal interface IAssignmentSolver
    {
        AssignmentResult Solve(float[,] costMatrix);
    }
}
