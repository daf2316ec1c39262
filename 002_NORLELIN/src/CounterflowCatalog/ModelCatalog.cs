/*
 * Builds a fixed catalog of thirty counterflow models and their damper shaft layouts, all
 * assembled once in the constructor from literal cost, dimension and coefficient values. Seven
 * stand-alone models come first. The other twenty-three are each derived from one of models 04 to
 * 07 through a second CounterflowModel constructor, which also takes an integer of 1, 2, 4 or 6, a
 * cost model and a DamperCollection. Once every model has been added, ValidateModels rejects an
 * empty list or a repeated Guid, and SyncDamperDimensions copies the diagonal and inner width of a
 * NONE-position shaft into the other shafts of the same set. The additions must therefore come
 * before both calls. Callers read the result through Models or GetModels, and each call returns a
 * fresh array over the same model objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NORLELIN.Enums;
using Counterflow.Models;
using DamperShafts;
using BaseCostModels;
using EnergyCostModels;
using Counterflow.Dampers;
using CounterflowModels;
using FENLANIX.Component.PhysicalQuantities.Abstract;
using Lookup;
namespace CounterflowCatalog
{
    /// <summary>
    /// Contiene lo necesario para obtener los atributos
    /// de los distintos equipos contraflujo y de sus compuertas.
    /// </summary>
    internal sealed class ModelCatalog : NORLELIN.Abstracts.ICounterflowModelsProvider
    {
        /// <summary>
        /// Holds the catalog in insertion order, with model01 first and model30 last. It is filled
        /// only inside the constructor and is then read by ValidateModels, SyncDamperDimensions and
        /// GetModels. GetModels copies it out, so no caller ever receives the list itself.
        /// </summary>
        private readonly List<CounterflowModel> models;
        /// <summary>
        /// Passed to every stand-alone model constructor and to every CounterflowDimensions below.
        /// The constructor calls for models 08 to 30 do not pass it; they pass one of models 04 to
        /// 07 in its place.
        /// </summary>
        private readonly IPhysicalQuantityFactory quantityFactory;
        /// <summary>
        /// The only place the catalog is populated. It declares the shared inputs first (plate
        /// distances, Guids, cost models, dimension rows, damper sets and coefficients), then
        /// builds the thirty models in order, adds them, and ends with validation and damper
        /// synchronization. Any exception escapes the constructor and no catalog is produced: a
        /// malformed Guid string, a duplicate Guid or an empty list.
        /// </summary>
        internal ModelCatalog(IPhysicalQuantityFactory factory)
        {
            // Must be assigned before the dimension and model constructors below, because they
            // read this field rather than the factory parameter. If this line were moved later,
            // all of them would receive null.
            quantityFactory = factory;
            // Created empty here and filled only by the models.Add calls near the end. Nothing
            // reads it until ValidateModels runs.
            models = new List<CounterflowModel>();
            // Used only by model01, which is the only model offered the PD_1p8 spacing.
            PlatesDistance[] narrowPlatesDistances = new[]
            {
                PlatesDistance.PD_1p8,
            };
            // The same array instance is passed to every model from model02 to model30. Editing
            // this list changes the spacing options of all twenty-nine models at once.
            PlatesDistance[] platesDistances =
            {
                PlatesDistance.PD_2p1,
                PlatesDistance.PD_3
            };
            // Each Guid is parsed from a string looked up through LocalizedStrings. The
            // Guid(string) constructor throws FormatException for text that is not in a recognized
            // Guid format and ArgumentNullException for null, and either aborts the whole catalog.
            // The thirty values must also be distinct, because ValidateModels builds a dictionary
            // keyed by them.
            Guid guid01 = new Guid(LocalizedStrings.GetString(4770));
            Guid guid02 = new Guid(LocalizedStrings.GetString(4846));
            Guid guid03 = new Guid(LocalizedStrings.GetString(4922));
            Guid guid04 = new Guid(LocalizedStrings.GetString(4998));
            Guid guid05 = new Guid(LocalizedStrings.GetString(5074));
            Guid guid06 = new Guid(LocalizedStrings.GetString(5150));
            Guid guid07 = new Guid(LocalizedStrings.GetString(5226));
            Guid guid08 = new Guid(LocalizedStrings.GetString(5302));
            Guid guid09 = new Guid(LocalizedStrings.GetString(5378));
            Guid guid10 = new Guid(LocalizedStrings.GetString(5454));
            Guid guid11 = new Guid(LocalizedStrings.GetString(5530));
            Guid guid12 = new Guid(LocalizedStrings.GetString(5606));
            Guid guid13 = new Guid(LocalizedStrings.GetString(5682));
            Guid guid14 = new Guid(LocalizedStrings.GetString(5758));
            Guid guid15 = new Guid(LocalizedStrings.GetString(5834));
            Guid guid16 = new Guid(LocalizedStrings.GetString(5910));
            Guid guid17 = new Guid(LocalizedStrings.GetString(5986));
            Guid guid18 = new Guid(LocalizedStrings.GetString(6062));
            Guid guid19 = new Guid(LocalizedStrings.GetString(6138));
            Guid guid20 = new Guid(LocalizedStrings.GetString(6214));
            Guid guid21 = new Guid(LocalizedStrings.GetString(6290));
            Guid guid22 = new Guid(LocalizedStrings.GetString(6366));
            Guid guid23 = new Guid(LocalizedStrings.GetString(6442));
            Guid guid24 = new Guid(LocalizedStrings.GetString(6518));
            Guid guid25 = new Guid(LocalizedStrings.GetString(6594));
            Guid guid26 = new Guid(LocalizedStrings.GetString(6670));
            Guid guid27 = new Guid(LocalizedStrings.GetString(6746));
            Guid guid28 = new Guid(LocalizedStrings.GetString(6822));
            Guid guid29 = new Guid(LocalizedStrings.GetString(6898));
            Guid guid30 = new Guid(LocalizedStrings.GetString(6974));
            // One BaseCostModel for each stand-alone model, model01 to model07. cost05, cost06 and
            // cost07 are also passed to model18, model19 and model20, so a change here affects a
            // stand-alone model and its derived counterpart together. The third and fourth
            // arguments are 1.6 and 2.6 in every row, and the fifth rises by 10, from 30 to 90.
            BaseCostModel cost01 = new BaseCostModel(16.5, 180, 1.6, 2.6, 30, 0.36, 0.44);
            BaseCostModel cost02 = new BaseCostModel(23.6, 240, 1.6, 2.6, 40, 0.48, 0.48);
            BaseCostModel cost03 = new BaseCostModel(28.9, 300, 1.6, 2.6, 50, 0.6, 0.51);
            BaseCostModel cost04 = new BaseCostModel(34.5, 360, 1.6, 2.6, 60, 0.72, 0.54);
            BaseCostModel cost05 = new BaseCostModel(48.2, 490, 1.6, 2.6, 70, 0.98, 0.61);
            BaseCostModel cost06 = new BaseCostModel(68, 690, 1.6, 2.6, 80, 1.36, 0.71);
            BaseCostModel cost07 = new BaseCostModel(78.7, 770, 1.6, 2.6, 90, 1.54, 0.82);
            // The first five arguments of these extended cost models repeat cost04, cost05 and
            // cost06; for example, 34.5, 360, 1.6, 2.6 and 60 appear both here and in cost04.
            // extendedCost08 and extendedCost09 are used only by model08 and model09.
            // extendedCost10 is shared by model10 to model17 and by model21 to model30.
            ExtendedCostModel extendedCost08 = new ExtendedCostModel(34.5, 360, 1.6, 2.6, 60, 200, 50, 212, 1.06, 176.4, 66, 1.06, 0.43);
            ExtendedCostModel extendedCost09 = new ExtendedCostModel(48.2, 490, 1.6, 2.6, 70, 230, 50, 241.5, 1.43, 196, 84, 1.43, 0.554);
            ExtendedCostModel extendedCost10 = new ExtendedCostModel(68, 690, 1.6, 2.6, 80, 320, 50, 330, 2.37, 215.6, 100, 2.37, 0.681);
            // Base rows indexed 05 to 17. The first two arguments of dimensions05, 06 and 07
            // repeat those of model05, 06 and 07 (619/394, 700/477 and 758/534). The fourth to
            // sixth arguments fall into three groups that match the numbers the owning model
            // passes after its plate distances: 248, 22, 8 for 05 to 07; 254, 30, 8 for 08 to 14;
            // and 254, 0, 18.5 for 15 to 17. Rows 08 to 17 each feed two sets, dampersNN and the
            // set thirteen higher (dimensions08 goes to dampers08 and dampers21), while rows 05 to
            // 07 feed only dampers18 to dampers20.
            CounterflowDimensions dimensions05 = new CounterflowDimensions(quantityFactory, 619, 394, 1000, 248, 22, 8, 100, 0, 0);
            CounterflowDimensions dimensions06 = new CounterflowDimensions(quantityFactory, 700, 477, 1000, 248, 22, 8, 100, 0, 0);
            CounterflowDimensions dimensions07 = new CounterflowDimensions(quantityFactory, 758, 534, 1000, 248, 22, 8, 100, 0, 0);
            CounterflowDimensions dimensions08 = new CounterflowDimensions(quantityFactory, 899, 674, 1000, 254, 30, 8, 100, 0, 0);
            CounterflowDimensions dimensions09 = new CounterflowDimensions(quantityFactory, 1040, 815, 1000, 254, 30, 8, 100, 0, 0);
            CounterflowDimensions dimensions10 = new CounterflowDimensions(quantityFactory, 1182, 959, 1000, 254, 30, 8, 100, 0, 0);
            CounterflowDimensions dimensions11 = new CounterflowDimensions(quantityFactory, 1314, 1089, 1000, 254, 30, 8, 100, 0, 0);
            CounterflowDimensions dimensions12 = new CounterflowDimensions(quantityFactory, 1600, 1376, 1000, 254, 30, 8, 100, 0, 0);
            CounterflowDimensions dimensions13 = new CounterflowDimensions(quantityFactory, 1887, 1662, 1000, 254, 30, 8, 100, 0, 0);
            CounterflowDimensions dimensions14 = new CounterflowDimensions(quantityFactory, 2165, 1945, 1000, 254, 30, 8, 100, 0, 0);
            CounterflowDimensions dimensions15 = new CounterflowDimensions(quantityFactory, 2433, 2180, 1000, 254, 0, 18.5, 100, 0, 0);
            CounterflowDimensions dimensions16 = new CounterflowDimensions(quantityFactory, 2702, 2447, 1000, 254, 0, 18.5, 100, 0, 0);
            CounterflowDimensions dimensions17 = new CounterflowDimensions(quantityFactory, 3523, 3270, 1000, 254, 0, 18.5, 100, 0, 0);
            // Side rows, used by the L and R records built with false in dampers18 to dampers30.
            // One variable serves both L and R of a set. From index 09 onward, each side row has
            // the same arguments as the middle row of that index. Rows 05 to 08 differ:
            // sideDimensions05 starts 708, 483, while middleDimensions05 starts 823, 526.
            CounterflowDimensions sideDimensions05 = new CounterflowDimensions(quantityFactory, 708, 483, 1000, 248, 22, 8, 100, 0, 0);
            CounterflowDimensions sideDimensions06 = new CounterflowDimensions(quantityFactory, 789, 565, 1000, 248, 22, 8, 100, 0, 0);
            CounterflowDimensions sideDimensions07 = new CounterflowDimensions(quantityFactory, 847, 623, 1000, 248, 22, 8, 100, 0, 0);
            CounterflowDimensions sideDimensions08 = new CounterflowDimensions(quantityFactory, 989, 766, 1000, 254, 30, 8, 100, 0, 0);
            CounterflowDimensions sideDimensions09 = new CounterflowDimensions(quantityFactory, 1131, 906, 1000, 254, 30, 8, 100, 0, 0);
            CounterflowDimensions sideDimensions10 = new CounterflowDimensions(quantityFactory, 1273, 1050, 1000, 254, 30, 8, 100, 0, 0);
            CounterflowDimensions sideDimensions11 = new CounterflowDimensions(quantityFactory, 1407, 1183, 1000, 254, 30, 8, 100, 0, 0);
            CounterflowDimensions sideDimensions12 = new CounterflowDimensions(quantityFactory, 1693, 1469, 1000, 254, 30, 8, 100, 0, 0);
            CounterflowDimensions sideDimensions13 = new CounterflowDimensions(quantityFactory, 1979, 1754, 1000, 254, 30, 8, 100, 0, 0);
            CounterflowDimensions sideDimensions14 = new CounterflowDimensions(quantityFactory, 2258, 2037, 1000, 254, 30, 8, 100, 0, 0);
            CounterflowDimensions sideDimensions15 = new CounterflowDimensions(quantityFactory, 2524, 2269, 1000, 254, 0, 18.5, 100, 0, 0);
            CounterflowDimensions sideDimensions16 = new CounterflowDimensions(quantityFactory, 2786, 2534, 1000, 254, 0, 18.5, 100, 0, 0);
            CounterflowDimensions sideDimensions17 = new CounterflowDimensions(quantityFactory, 3612, 3361, 1000, 254, 0, 18.5, 100, 0, 0);
            // Middle rows, used by the MB record built with false. For indexes 09 to 17, only
            // their place in the damper set separates them from the side rows, because the values
            // are equal.
            CounterflowDimensions middleDimensions05 = new CounterflowDimensions(quantityFactory, 823, 526, 1000, 248, 22, 8, 100, 0, 0);
            CounterflowDimensions middleDimensions06 = new CounterflowDimensions(quantityFactory, 884, 588, 1000, 248, 22, 8, 100, 0, 0);
            CounterflowDimensions middleDimensions07 = new CounterflowDimensions(quantityFactory, 891, 667, 1000, 248, 22, 8, 100, 0, 0);
            CounterflowDimensions middleDimensions08 = new CounterflowDimensions(quantityFactory, 1033, 766, 1000, 254, 30, 8, 100, 0, 0);
            CounterflowDimensions middleDimensions09 = new CounterflowDimensions(quantityFactory, 1131, 906, 1000, 254, 30, 8, 100, 0, 0);
            CounterflowDimensions middleDimensions10 = new CounterflowDimensions(quantityFactory, 1273, 1050, 1000, 254, 30, 8, 100, 0, 0);
            CounterflowDimensions middleDimensions11 = new CounterflowDimensions(quantityFactory, 1407, 1183, 1000, 254, 30, 8, 100, 0, 0);
            CounterflowDimensions middleDimensions12 = new CounterflowDimensions(quantityFactory, 1693, 1469, 1000, 254, 30, 8, 100, 0, 0);
            CounterflowDimensions middleDimensions13 = new CounterflowDimensions(quantityFactory, 1979, 1754, 1000, 254, 30, 8, 100, 0, 0);
            CounterflowDimensions middleDimensions14 = new CounterflowDimensions(quantityFactory, 2258, 2037, 1000, 254, 30, 8, 100, 0, 0);
            CounterflowDimensions middleDimensions15 = new CounterflowDimensions(quantityFactory, 2524, 2269, 1000, 254, 0, 18.5, 100, 0, 0);
            CounterflowDimensions middleDimensions16 = new CounterflowDimensions(quantityFactory, 2786, 2534, 1000, 254, 0, 18.5, 100, 0, 0);
            CounterflowDimensions middleDimensions17 = new CounterflowDimensions(quantityFactory, 3612, 3361, 1000, 254, 0, 18.5, 100, 0, 0);
            // Alternative side rows, used by the L and R records built with true. Their second
            // argument equals that of the plain side row with the same index, and only the first
            // argument differs: 796 here against 708 in sideDimensions05, and 3701 against 3612
            // for index 17.
            CounterflowDimensions sideDimensionsAlt05 = new CounterflowDimensions(quantityFactory, 796, 483, 1000, 248, 22, 8, 100, 0, 0);
            CounterflowDimensions sideDimensionsAlt06 = new CounterflowDimensions(quantityFactory, 877, 565, 1000, 248, 22, 8, 100, 0, 0);
            CounterflowDimensions sideDimensionsAlt07 = new CounterflowDimensions(quantityFactory, 936, 623, 1000, 248, 22, 8, 100, 0, 0);
            CounterflowDimensions sideDimensionsAlt08 = new CounterflowDimensions(quantityFactory, 1079, 766, 1000, 254, 30, 8, 100, 0, 0);
            CounterflowDimensions sideDimensionsAlt09 = new CounterflowDimensions(quantityFactory, 1222, 906, 1000, 254, 30, 8, 100, 0, 0);
            CounterflowDimensions sideDimensionsAlt10 = new CounterflowDimensions(quantityFactory, 1364, 1050, 1000, 254, 30, 8, 100, 0, 0);
            CounterflowDimensions sideDimensionsAlt11 = new CounterflowDimensions(quantityFactory, 1500, 1183, 1000, 254, 30, 8, 100, 0, 0);
            CounterflowDimensions sideDimensionsAlt12 = new CounterflowDimensions(quantityFactory, 1785, 1469, 1000, 254, 30, 8, 100, 0, 0);
            CounterflowDimensions sideDimensionsAlt13 = new CounterflowDimensions(quantityFactory, 2070, 1754, 1000, 254, 30, 8, 100, 0, 0);
            CounterflowDimensions sideDimensionsAlt14 = new CounterflowDimensions(quantityFactory, 2351, 2037, 1000, 254, 30, 8, 100, 0, 0);
            CounterflowDimensions sideDimensionsAlt15 = new CounterflowDimensions(quantityFactory, 2614, 2269, 1000, 254, 0, 18.5, 100, 0, 0);
            CounterflowDimensions sideDimensionsAlt16 = new CounterflowDimensions(quantityFactory, 2873, 2534, 1000, 254, 0, 18.5, 100, 0, 0);
            CounterflowDimensions sideDimensionsAlt17 = new CounterflowDimensions(quantityFactory, 3701, 3361, 1000, 254, 0, 18.5, 100, 0, 0);
            // Alternative middle rows, used by the MB record built with true. Their second
            // argument matches the plain middle row (526 for index 05). From 09 onward they equal
            // the alternative side rows. For 05 to 08 the first argument differs, for example 1026
            // here against 796 in sideDimensionsAlt05.
            CounterflowDimensions middleDimensionsAlt05 = new CounterflowDimensions(quantityFactory, 1026, 526, 1000, 248, 22, 8, 100, 0, 0);
            CounterflowDimensions middleDimensionsAlt06 = new CounterflowDimensions(quantityFactory, 1067, 588, 1000, 248, 22, 8, 100, 0, 0);
            CounterflowDimensions middleDimensionsAlt07 = new CounterflowDimensions(quantityFactory, 1025, 667, 1000, 248, 22, 8, 100, 0, 0);
            CounterflowDimensions middleDimensionsAlt08 = new CounterflowDimensions(quantityFactory, 1166, 766, 1000, 254, 30, 8, 100, 0, 0);
            CounterflowDimensions middleDimensionsAlt09 = new CounterflowDimensions(quantityFactory, 1222, 906, 1000, 254, 30, 8, 100, 0, 0);
            CounterflowDimensions middleDimensionsAlt10 = new CounterflowDimensions(quantityFactory, 1364, 1050, 1000, 254, 30, 8, 100, 0, 0);
            CounterflowDimensions middleDimensionsAlt11 = new CounterflowDimensions(quantityFactory, 1500, 1183, 1000, 254, 30, 8, 100, 0, 0);
            CounterflowDimensions middleDimensionsAlt12 = new CounterflowDimensions(quantityFactory, 1785, 1469, 1000, 254, 30, 8, 100, 0, 0);
            CounterflowDimensions middleDimensionsAlt13 = new CounterflowDimensions(quantityFactory, 2070, 1754, 1000, 254, 30, 8, 100, 0, 0);
            CounterflowDimensions middleDimensionsAlt14 = new CounterflowDimensions(quantityFactory, 2351, 2037, 1000, 254, 30, 8, 100, 0, 0);
            CounterflowDimensions middleDimensionsAlt15 = new CounterflowDimensions(quantityFactory, 2614, 2269, 1000, 254, 0, 18.5, 100, 0, 0);
            CounterflowDimensions middleDimensionsAlt16 = new CounterflowDimensions(quantityFactory, 2873, 2534, 1000, 254, 0, 18.5, 100, 0, 0);
            CounterflowDimensions middleDimensionsAlt17 = new CounterflowDimensions(quantityFactory, 3701, 3361, 1000, 254, 0, 18.5, 100, 0, 0);
            // Single-record sets for models 08 to 17, each built from the base row of the same
            // index with the one-argument DamperShaftRecord constructor. SyncDamperDimensions
            // leaves these sets unchanged. With one record, either that record is NONE and there
            // is no other record to update, or it is not NONE and no NONE source exists.
            // dimensions08 is also handed to dampers21, so editing that row changes both sets.
            DamperCollection dampers08 = new DamperCollection(new DamperShaftRecord[] { new DamperShaftRecord(dimensions08) });
            DamperCollection dampers09 = new DamperCollection(new DamperShaftRecord[] { new DamperShaftRecord(dimensions09) });
            DamperCollection dampers10 = new DamperCollection(new DamperShaftRecord[] { new DamperShaftRecord(dimensions10) });
            DamperCollection dampers11 = new DamperCollection(new DamperShaftRecord[] { new DamperShaftRecord(dimensions11) });
            DamperCollection dampers12 = new DamperCollection(new DamperShaftRecord[] { new DamperShaftRecord(dimensions12) });
            DamperCollection dampers13 = new DamperCollection(new DamperShaftRecord[] { new DamperShaftRecord(dimensions13) });
            DamperCollection dampers14 = new DamperCollection(new DamperShaftRecord[] { new DamperShaftRecord(dimensions14) });
            DamperCollection dampers15 = new DamperCollection(new DamperShaftRecord[] { new DamperShaftRecord(dimensions15) });
            DamperCollection dampers16 = new DamperCollection(new DamperShaftRecord[] { new DamperShaftRecord(dimensions16) });
            DamperCollection dampers17 = new DamperCollection(new DamperShaftRecord[] { new DamperShaftRecord(dimensions17) });
            // The seven-record pattern shared by dampers18 to dampers30. It holds one record from
            // the base row with no position, then L, R and MB built with false from the side and
            // middle rows, then L, R and MB built with true from the alternative rows. If the
            // position-less record reports NONE, SyncDamperDimensions uses its row to overwrite
            // the diagonal and inner width of the six positioned records.
            DamperCollection dampers18 = new DamperCollection(new[]
            {
                new DamperShaftRecord(dimensions05),

                new DamperShaftRecord(
                    DamperShaftPosition.L,false,sideDimensions05),

                new DamperShaftRecord(
                    DamperShaftPosition.R,false,sideDimensions05),

                new DamperShaftRecord(
                    DamperShaftPosition.MB,false,middleDimensions05),

                new DamperShaftRecord(
                    DamperShaftPosition.L,true,sideDimensionsAlt05),
                new DamperShaftRecord(
                    DamperShaftPosition.R,true,sideDimensionsAlt05),
                new DamperShaftRecord(
                    DamperShaftPosition.MB,true,middleDimensionsAlt05),
            });
            // Same layout as dampers18, built from the index 06 rows; owned by model19.
            DamperCollection dampers19 = new DamperCollection(new[]
            {
                new DamperShaftRecord(dimensions06),

                new DamperShaftRecord(
                    DamperShaftPosition.L,false,sideDimensions06),

                new DamperShaftRecord(
                    DamperShaftPosition.R,false,sideDimensions06),

                new DamperShaftRecord(
                    DamperShaftPosition.MB,false,middleDimensions06),

                new DamperShaftRecord(
                    DamperShaftPosition.L,true,sideDimensionsAlt06),
                new DamperShaftRecord(
                    DamperShaftPosition.R,true,sideDimensionsAlt06),
                new DamperShaftRecord(
                    DamperShaftPosition.MB,true,middleDimensionsAlt06),
            });
            // Same layout again, built from the index 07 rows; owned by model20. It is the last
            // set whose rows use the 248, 22, 8 group.
            DamperCollection dampers20 = new DamperCollection(new[]
            {
                new DamperShaftRecord(dimensions07),

                new DamperShaftRecord(
                    DamperShaftPosition.L,false,sideDimensions07),

                new DamperShaftRecord(
                    DamperShaftPosition.R,false,sideDimensions07),

                new DamperShaftRecord(
                    DamperShaftPosition.MB,false,middleDimensions07),

                new DamperShaftRecord(
                    DamperShaftPosition.L,true,sideDimensionsAlt07),
                new DamperShaftRecord(
                    DamperShaftPosition.R,true,sideDimensionsAlt07),
                new DamperShaftRecord(
                    DamperShaftPosition.MB,true,middleDimensionsAlt07),
            });
            // Built from the index 08 rows; owned by model21. Its first record takes the same
            // dimensions08 variable that dampers08 uses.
            DamperCollection dampers21 = new DamperCollection(new[]
            {
                new DamperShaftRecord(dimensions08),

                new DamperShaftRecord(
                    DamperShaftPosition.L,false,sideDimensions08),

                new DamperShaftRecord(
                    DamperShaftPosition.R,false,sideDimensions08),

                new DamperShaftRecord(
                    DamperShaftPosition.MB,false,middleDimensions08),

                new DamperShaftRecord(
                    DamperShaftPosition.L,true,sideDimensionsAlt08),
                new DamperShaftRecord(
                    DamperShaftPosition.R,true,sideDimensionsAlt08),
                new DamperShaftRecord(
                    DamperShaftPosition.MB,true,middleDimensionsAlt08),
            });
            // Built from the index 09 rows; owned by model22. Because side and middle rows are
            // equal from this index on, the L, R and MB records that share a flag receive
            // identical arguments.
            DamperCollection dampers22 = new DamperCollection(new[]
            {
                new DamperShaftRecord(dimensions09),

                new DamperShaftRecord(
                    DamperShaftPosition.L,false,sideDimensions09),

                new DamperShaftRecord(
                    DamperShaftPosition.R,false,sideDimensions09),

                new DamperShaftRecord(
                    DamperShaftPosition.MB,false,middleDimensions09),

                new DamperShaftRecord(
                    DamperShaftPosition.L,true,sideDimensionsAlt09),
                new DamperShaftRecord(
                    DamperShaftPosition.R,true,sideDimensionsAlt09),
                new DamperShaftRecord(
                    DamperShaftPosition.MB,true,middleDimensionsAlt09),
            });
            // Built from the index 10 rows; owned by model23.
            DamperCollection dampers23 = new DamperCollection(new[]
            {
                new DamperShaftRecord(dimensions10),

                new DamperShaftRecord(
                    DamperShaftPosition.L,false,sideDimensions10),

                new DamperShaftRecord(
                    DamperShaftPosition.R,false,sideDimensions10),

                new DamperShaftRecord(
                    DamperShaftPosition.MB,false,middleDimensions10),

                new DamperShaftRecord(
                    DamperShaftPosition.L,true,sideDimensionsAlt10),
                new DamperShaftRecord(
                    DamperShaftPosition.R,true,sideDimensionsAlt10),
                new DamperShaftRecord(
                    DamperShaftPosition.MB,true,middleDimensionsAlt10),
            });
            // Built from the index 11 rows; owned by model24, the last two-way model with dampers.
            DamperCollection dampers24 = new DamperCollection(new[]
            {
                new DamperShaftRecord(dimensions11),

                new DamperShaftRecord(
                    DamperShaftPosition.L,false,sideDimensions11),

                new DamperShaftRecord(
                    DamperShaftPosition.R,false,sideDimensions11),

                new DamperShaftRecord(
                    DamperShaftPosition.MB,false,middleDimensions11),

                new DamperShaftRecord(
                    DamperShaftPosition.L,true,sideDimensionsAlt11),
                new DamperShaftRecord(
                    DamperShaftPosition.R,true,sideDimensionsAlt11),
                new DamperShaftRecord(
                    DamperShaftPosition.MB,true,middleDimensionsAlt11),
            });
            // Built from the index 12 rows; owned by model25, the first four-way model with
            // dampers.
            DamperCollection dampers25 = new DamperCollection(new[]
            {
                new DamperShaftRecord(dimensions12),

                new DamperShaftRecord(
                    DamperShaftPosition.L,false,sideDimensions12),

                new DamperShaftRecord(
                    DamperShaftPosition.R,false,sideDimensions12),

                new DamperShaftRecord(
                    DamperShaftPosition.MB,false,middleDimensions12),

                new DamperShaftRecord(
                    DamperShaftPosition.L,true,sideDimensionsAlt12),
                new DamperShaftRecord(
                    DamperShaftPosition.R,true,sideDimensionsAlt12),
                new DamperShaftRecord(
                    DamperShaftPosition.MB,true,middleDimensionsAlt12),
            });
            // Built from the index 13 rows; owned by model26.
            DamperCollection dampers26 = new DamperCollection(new[]
            {
                new DamperShaftRecord(dimensions13),

                new DamperShaftRecord(
                    DamperShaftPosition.L,false,sideDimensions13),

                new DamperShaftRecord(
                    DamperShaftPosition.R,false,sideDimensions13),

                new DamperShaftRecord(
                    DamperShaftPosition.MB,false,middleDimensions13),

                new DamperShaftRecord(
                    DamperShaftPosition.L,true,sideDimensionsAlt13),
                new DamperShaftRecord(
                    DamperShaftPosition.R,true,sideDimensionsAlt13),
                new DamperShaftRecord(
                    DamperShaftPosition.MB,true,middleDimensionsAlt13),
            });
            // Built from the index 14 rows; owned by model27. These are the last rows in the 254,
            // 30, 8 group.
            DamperCollection dampers27 = new DamperCollection(new[]
            {
                new DamperShaftRecord(dimensions14),

                new DamperShaftRecord(
                    DamperShaftPosition.L,false,sideDimensions14),

                new DamperShaftRecord(
                    DamperShaftPosition.R,false,sideDimensions14),

                new DamperShaftRecord(
                    DamperShaftPosition.MB,false,middleDimensions14),

                new DamperShaftRecord(
                    DamperShaftPosition.L,true,sideDimensionsAlt14),
                new DamperShaftRecord(
                    DamperShaftPosition.R,true,sideDimensionsAlt14),
                new DamperShaftRecord(
                    DamperShaftPosition.MB,true,middleDimensionsAlt14),
            });
            // Built from the index 15 rows, whose fourth to sixth arguments are 254, 0 and 18.5.
            // Owned by model28, which passes the same three numbers.
            DamperCollection dampers28 = new DamperCollection(new[]
            {
                new DamperShaftRecord(dimensions15),

                new DamperShaftRecord(
                    DamperShaftPosition.L,false,sideDimensions15),

                new DamperShaftRecord(
                    DamperShaftPosition.R,false,sideDimensions15),

                new DamperShaftRecord(
                    DamperShaftPosition.MB,false,middleDimensions15),

                new DamperShaftRecord(
                    DamperShaftPosition.L,true,sideDimensionsAlt15),
                new DamperShaftRecord(
                    DamperShaftPosition.R,true,sideDimensionsAlt15),
                new DamperShaftRecord(
                    DamperShaftPosition.MB,true,middleDimensionsAlt15),
            });
            // Built from the index 16 rows; owned by model29.
            DamperCollection dampers29 = new DamperCollection(new[]
            {
                new DamperShaftRecord(dimensions16),

                new DamperShaftRecord(
                    DamperShaftPosition.L,false,sideDimensions16),

                new DamperShaftRecord(
                    DamperShaftPosition.R,false,sideDimensions16),

                new DamperShaftRecord(
                    DamperShaftPosition.MB,false,middleDimensions16),

                new DamperShaftRecord(
                    DamperShaftPosition.L,true,sideDimensionsAlt16),
                new DamperShaftRecord(
                    DamperShaftPosition.R,true,sideDimensionsAlt16),
                new DamperShaftRecord(
                    DamperShaftPosition.MB,true,middleDimensionsAlt16),
            });
            // Built from the index 17 rows, the widest in every table; owned by model30.
            DamperCollection dampers30 = new DamperCollection(new[]
            {
                new DamperShaftRecord(dimensions17),

                new DamperShaftRecord(
                    DamperShaftPosition.L,false,sideDimensions17),

                new DamperShaftRecord(
                    DamperShaftPosition.R,false,sideDimensions17),

                new DamperShaftRecord(
                    DamperShaftPosition.MB,false,middleDimensions17),

                new DamperShaftRecord(
                    DamperShaftPosition.L,true,sideDimensionsAlt17),
                new DamperShaftRecord(
                    DamperShaftPosition.R,true,sideDimensionsAlt17),
                new DamperShaftRecord(
                    DamperShaftPosition.MB,true,middleDimensionsAlt17),
            });
            // B values, one per model, applied with SetCoefficientB. Values for 01 to 17 are
            // literals, except B08, which is derived.
            const double coefficientB01 = 0.94;
            const double coefficientB02 = 1.2;
            const double coefficientB03 = 1.05;
            const double coefficientB04 = 1.13;
            const double coefficientB05 = 1.08;
            const double coefficientB06 = 1.08;
            const double coefficientB07 = 0.99;
            // Derived at compile time from model04's value: 1.13 + 0.05 = 1.18. model08 uses it
            // and model21 inherits it through B21, so changing coefficientB04 moves the B of
            // models 04, 08 and 21 together.
            const double coefficientB08 = coefficientB04 + 0.05;
            const double coefficientB09 = 1.2;
            const double coefficientB10 = 1.2;
            const double coefficientB11 = 1.1;
            const double coefficientB12 = 1.02;
            const double coefficientB13 = 0.915;
            const double coefficientB14 = 1.01;
            const double coefficientB15 = 1.02;
            const double coefficientB16 = 1.02;
            const double coefficientB17 = 1.02;
            // B18 to B27 alias B05 to B14, so models 18 to 27 take the B of the model thirteen
            // places earlier. For example, model18 gets 1.08 like model05, and model26 gets 0.915
            // like model13. Editing the earlier constant changes both models.
            const double coefficientB18 = coefficientB05;
            const double coefficientB19 = coefficientB06;
            const double coefficientB20 = coefficientB07;
            const double coefficientB21 = coefficientB08;
            const double coefficientB22 = coefficientB09;
            const double coefficientB23 = coefficientB10;
            const double coefficientB24 = coefficientB11;
            const double coefficientB25 = coefficientB12;
            const double coefficientB26 = coefficientB13;
            const double coefficientB27 = coefficientB14;
            // These are literals of 1.02 rather than aliases. They equal B15 to B17 now, but they
            // will not follow changes made to those constants.
            const double coefficientB28 = 1.02;
            const double coefficientB29 = 1.02;
            const double coefficientB30 = 1.02;
            // Every C value is the integer 1. C18 to C30 alias C05 to C17 in the same pattern as
            // the B table.
            const int coefficientC01 = 1;
            const int coefficientC02 = 1;
            const int coefficientC03 = 1;
            const int coefficientC04 = 1;
            const int coefficientC05 = 1;
            const int coefficientC06 = 1;
            const int coefficientC07 = 1;
            const int coefficientC08 = 1;
            const int coefficientC09 = 1;
            const int coefficientC10 = 1;
            const int coefficientC11 = 1;
            const int coefficientC12 = 1;
            const int coefficientC13 = 1;
            const int coefficientC14 = 1;
            const int coefficientC15 = 1;
            const int coefficientC16 = 1;
            const int coefficientC17 = 1;
            const int coefficientC18 = coefficientC05;
            const int coefficientC19 = coefficientC06;
            const int coefficientC20 = coefficientC07;
            const int coefficientC21 = coefficientC08;
            const int coefficientC22 = coefficientC09;
            const int coefficientC23 = coefficientC10;
            const int coefficientC24 = coefficientC11;
            const int coefficientC25 = coefficientC12;
            const int coefficientC26 = coefficientC13;
            const int coefficientC27 = coefficientC14;
            const int coefficientC28 = coefficientC15;
            const int coefficientC29 = coefficientC16;
            const int coefficientC30 = coefficientC17;
            // D values for the stand-alone models; D05 to D07 are also used by model18 to model20.
            // E equals D for indexes 02 to 07, but model01 pairs a D of -2.4 with an E of 1.5.
            const double coefficientD01 = -2.4;
            const double coefficientD02 = 0;
            const double coefficientD03 = 0;
            const double coefficientD04 = -0.3;
            const double coefficientD05 = 1;
            const double coefficientD06 = 2;
            const double coefficientD07 = 2.1;
            // E values for models 01 to 07. E05 and E06 are applied again to model18 and model19.
            const double coefficientE01 = 1.5;
            const double coefficientE02 = 0;
            const double coefficientE03 = 0;
            const double coefficientE04 = -0.3;
            const double coefficientE05 = 1;
            const double coefficientE06 = 2;
            const double coefficientE07 = 2.1;
            // D values for models 08 to 17, reused by models 21 to 30 (D08 by model21, D17 by
            // model30), so each edit reaches two models.
            const double coefficientD08 = 2.7;
            const double coefficientD09 = 2.8;
            const double coefficientD10 = 3.1;
            const double coefficientD11 = 5.7;
            const double coefficientD12 = 3.5;
            const double coefficientD13 = 2.65;
            const double coefficientD14 = 3.7;
            const double coefficientD15 = 5.2;
            const double coefficientD16 = 3;
            const double coefficientD17 = 3;
            // E values, used with the same model pairing as D08 to D17. They equal their D
            // counterparts only for 08, 16 and 17; for example, D11 is 5.7 while E11 is 2.6.
            const double coefficientE08 = 2.7;
            const double coefficientE09 = 2.9;
            const double coefficientE10 = 3.2;
            const double coefficientE11 = 2.6;
            const double coefficientE12 = 3.8;
            const double coefficientE13 = 1.7;
            const double coefficientE14 = 4.1;
            const double coefficientE15 = 2.6;
            const double coefficientE16 = 3;
            const double coefficientE17 = 3;
            // The first stand-alone model. It is built with the constructor that takes the
            // factory, two leading numbers, a name looked up through LocalizedStrings and shared
            // by 01 to 07, and a null damper set. Its last argument is 50, which all seven
            // stand-alone models pass; every derived model passes 110. It is also the only model
            // given narrowPlatesDistances.
            CounterflowModel model01 = new CounterflowModel(
                guid01,
                quantityFactory,
                397,
                172,
                LocalizedStrings.GetString(7050),
                string.Empty,
                18,
                1000,
                cost01,
                narrowPlatesDistances,
                248,
                22,
                8,
                null,
                50);
            // Coefficients are applied through setters after construction rather than through
            // constructor arguments. The stand-alone models set D, E, B, C and then A.
            model01.SetCoefficientD(coefficientD01);
            model01.SetCoefficientE(coefficientE01);
            model01.SetCoefficientB(coefficientB01);
            model01.SetCoefficientC(coefficientC01);
            model01.SetCoefficientA(0.99);
            // The plastic strip handle option is enabled for every stand-alone model and for
            // model18 to model20. No other model in this catalog sets it.
            model01.CanBeEquippedPlasticStripHandle =
                true;

            // The first model that receives the shared platesDistances array. Its D and E are both
            // 0, like model03's.
            CounterflowModel model02 = new CounterflowModel(
                guid02,
                quantityFactory,
                454,
                230,
                LocalizedStrings.GetString(7050),
                string.Empty,
                25,
                1000,
                cost02,
                platesDistances,
                248,
                22,
                8,
                null,
                50);
            model02.SetCoefficientD(coefficientD02);
            model02.SetCoefficientE(coefficientE02);
            model02.SetCoefficientB(coefficientB02);
            model02.SetCoefficientC(coefficientC02);
            model02.SetCoefficientA(1.05);
            model02.CanBeEquippedPlasticStripHandle =
                true;

            // Uses cost03; its A of 1.0908 sits between model02's 1.05 and model04's 1.102.
            CounterflowModel model03 = new CounterflowModel(
                guid03,
                quantityFactory,
                496,
                271,
                LocalizedStrings.GetString(7050),
                string.Empty,
                30,
                1000,
                cost03,
                platesDistances,
                248,
                22,
                8,
                null,
                50);
            model03.SetCoefficientD(coefficientD03);
            model03.SetCoefficientE(coefficientE03);
            model03.SetCoefficientB(coefficientB03);
            model03.SetCoefficientC(coefficientC03);
            model03.SetCoefficientA(1.0908);
            model03.CanBeEquippedPlasticStripHandle =
                true;

            // Serves as the base for model08, model12, model21 and model25. It has no dimension
            // row of its own, so its derived models take their damper rows from indexes 08, 12 and
            // 12 plus thirteen.
            CounterflowModel model04 = new CounterflowModel(
                guid04,
                quantityFactory,
                537,
                312,
                LocalizedStrings.GetString(7050),
                string.Empty,
                35,
                1000,
                cost04,
                platesDistances,
                248,
                22,
                8,
                null,
                50);
            model04.SetCoefficientD(coefficientD04);
            model04.SetCoefficientE(coefficientE04);
            model04.SetCoefficientB(coefficientB04);
            model04.SetCoefficientC(coefficientC04);
            model04.SetCoefficientA(1.102);
            model04.CanBeEquippedPlasticStripHandle =
                true;

            // Serves as the base for model09, model13, model16, model18, model22, model26 and
            // model29. Its leading 619 and 394 reappear as the first two arguments of
            // dimensions05.
            CounterflowModel model05 = new CounterflowModel(
                guid05,
                quantityFactory,
                619,
                394,
                LocalizedStrings.GetString(7050),
                string.Empty,
                45,
                1000,
                cost05,
                platesDistances,
                248,
                22,
                8,
                null,
                50);
            model05.SetCoefficientD(coefficientD05);
            model05.SetCoefficientE(coefficientE05);
            model05.SetCoefficientB(coefficientB05);
            model05.SetCoefficientC(coefficientC05);
            model05.SetCoefficientA(1.2276);
            model05.CanBeEquippedPlasticStripHandle =
                true;

            // Serves as the base for model10, model14, model19, model23 and model27. Its 700 and
            // 477 are repeated in dimensions06.
            CounterflowModel model06 = new CounterflowModel(
                guid06,
                quantityFactory,
                700,
                477,
                LocalizedStrings.GetString(7050),
                string.Empty,
                55,
                1000,
                cost06,
                platesDistances,
                248,
                22,
                8,
                null,
                50);
            model06.SetCoefficientD(coefficientD06);
            model06.SetCoefficientE(coefficientE06);
            model06.SetCoefficientB(coefficientB06);
            model06.SetCoefficientC(coefficientC06);
            model06.SetCoefficientA(1.3276);
            model06.CanBeEquippedPlasticStripHandle =
                true;

            // Serves as the base for model11, model15, model17, model20, model24, model28 and
            // model30. Its 758 and 534 are repeated in dimensions07.
            CounterflowModel model07 = new CounterflowModel(
                guid07,
                quantityFactory,
                758,
                534,
                LocalizedStrings.GetString(7050),
                string.Empty,
                62,
                1000,
                cost07,
                platesDistances,
                248,
                22,
                8,
                null,
                50);
            model07.SetCoefficientD(coefficientD07);
            model07.SetCoefficientE(coefficientE07);
            model07.SetCoefficientB(coefficientB07);
            model07.SetCoefficientC(coefficientC07);
            model07.SetCoefficientA(1.43117);
            model07.CanBeEquippedPlasticStripHandle =
                true;

            // The derived-model constructor takes an existing model instead of the factory and its
            // two numbers, followed by an integer (2 here). Across the catalog this integer lines
            // up with the layout flag assigned afterward: 1 with no layout flag, 2 with IsKombi, 4
            // with IsQuarto and 6 with IsHexa. The flag is a separate assignment, so a new entry
            // has to set both to keep that pairing. Its 35 repeats model04's value, and 254, 30, 8
            // match dimensions08.
            CounterflowModel model08 = new CounterflowModel(
                guid08,
                model04,
                2,
                LocalizedStrings.GetString(7060),
                LocalizedStrings.GetString(7074),
                35,
                1000,
                extendedCost08,
                platesDistances,
                254,
                30,
                8,
                dampers08,
                110);
            // Models 08 to 17 call the setters in the order B, C, D, E, A. The value set here is
            // the derived 1.18.
            model08.SetCoefficientB(
                coefficientB08);

            model08.SetCoefficientC(coefficientC08);
            model08.SetCoefficientD(coefficientD08);
            model08.SetCoefficientE(coefficientE08);
            // Repeats model04's 1.102. Every model derived with integer 1 or 2 copies its base's
            // A, while the four-way and six-way variants use their own values (1.68 for model12).
            model08.SetCoefficientA(1.102);
            // Pairs with the integer 2 passed above.
            model08.IsKombi = true;

            // Like model08, it repeats its base's third number (45 from model05) and its A. It
            // owns the single-record dampers09.
            CounterflowModel model09 = new CounterflowModel(
                guid09,
                model05,
                2,
                LocalizedStrings.GetString(7060),
                LocalizedStrings.GetString(7090),
                45,
                1000,
                extendedCost09,
                platesDistances,
                254,
                30,
                8,
                dampers09,
                110);
            model09.SetCoefficientB(coefficientB09);
            model09.SetCoefficientC(coefficientC09);
            model09.SetCoefficientD(coefficientD09);
            model09.SetCoefficientE(coefficientE09);
            model09.SetCoefficientA(1.2276);
            model09.IsKombi = true;

            // Derived from model06 with integer 2. It is the first model to use extendedCost10 and
            // repeats model06's 55 and 1.3276.
            CounterflowModel model10 = new CounterflowModel(
                guid10,
                model06,
                2,
                LocalizedStrings.GetString(7060),
                LocalizedStrings.GetString(7106),
                55,
                1000,
                extendedCost10,
                platesDistances,
                254,
                30,
                8,
                dampers10,
                110);
            model10.SetCoefficientB(coefficientB10);
            model10.SetCoefficientC(coefficientC10);
            model10.SetCoefficientD(coefficientD10);
            model10.SetCoefficientE(coefficientE10);
            model10.SetCoefficientA(1.3276);
            model10.IsKombi = true;

            // From here on, the second text argument is string.Empty; only models 08 to 10 look up
            // a second string.
            CounterflowModel model11 = new CounterflowModel(
                guid11,
                model07,
                2,
                LocalizedStrings.GetString(7060),
                string.Empty,
                62,
                1000,
                extendedCost10,
                platesDistances,
                254,
                30,
                8,
                dampers11,
                110);
            model11.SetCoefficientB(coefficientB11);
            model11.SetCoefficientC(coefficientC11);
            model11.SetCoefficientD(coefficientD11);
            model11.SetCoefficientE(coefficientE11);
            model11.SetCoefficientA(1.43117);
            model11.IsKombi = true;

            // The first four-way model. Its third number, 80, is its own rather than model04's 35,
            // and its A of 1.68 is not copied from the base.
            CounterflowModel model12 = new CounterflowModel(
                guid12,
                model04,
                4,
                LocalizedStrings.GetString(7060),
                string.Empty,
                80,
                1000,
                extendedCost10,
                platesDistances,
                254,
                30,
                8,
                dampers12,
                110);
            model12.SetCoefficientB(coefficientB12);
            model12.SetCoefficientC(coefficientC12);
            model12.SetCoefficientD(coefficientD12);
            model12.SetCoefficientE(coefficientE12);
            model12.SetCoefficientA(1.68);
            model12.IsQuarto = true;

            // Four-way variant of model05, with B of 0.915 and E of 1.7, both the lowest among the
            // derived models.
            CounterflowModel model13 = new CounterflowModel(
                guid13,
                model05,
                4,
                LocalizedStrings.GetString(7060),
                string.Empty,
                95,
                1000,
                extendedCost10,
                platesDistances,
                254,
                30,
                8,
                dampers13,
                110);
            model13.SetCoefficientB(coefficientB13);
            model13.SetCoefficientC(coefficientC13);
            model13.SetCoefficientD(coefficientD13);
            model13.SetCoefficientE(coefficientE13);
            model13.SetCoefficientA(1.6625);
            model13.IsQuarto = true;

            // Four-way variant of model06; it still passes the 254, 30, 8 group, matching
            // dimensions14.
            CounterflowModel model14 = new CounterflowModel(
                guid14,
                model06,
                4,
                LocalizedStrings.GetString(7060),
                string.Empty,
                110,
                1000,
                extendedCost10,
                platesDistances,
                254,
                30,
                8,
                dampers14,
                110);
            model14.SetCoefficientB(coefficientB14);
            model14.SetCoefficientC(coefficientC14);
            model14.SetCoefficientD(coefficientD14);
            model14.SetCoefficientE(coefficientE14);
            model14.SetCoefficientA(1.862);
            model14.IsQuarto = true;

            // The first model to pass 254, 0 and 18.5, matching dimensions15. Its third number
            // jumps to 248, well above model14's 110.
            CounterflowModel model15 = new CounterflowModel(
                guid15,
                model07,
                4,
                LocalizedStrings.GetString(7060),
                string.Empty,
                248,
                1000,
                extendedCost10,
                platesDistances,
                254,
                0,
                18.5,
                dampers15,
                110);
            model15.SetCoefficientB(coefficientB15);
            model15.SetCoefficientC(coefficientC15);
            model15.SetCoefficientD(coefficientD15);
            model15.SetCoefficientE(coefficientE15);
            model15.SetCoefficientA(1.88);
            model15.IsQuarto = true;

            // Six-way variant of model05, flagged IsHexa. It passes the 254, 0, 18.5 group, as
            // dimensions16 does.
            CounterflowModel model16 = new CounterflowModel(
                guid16,
                model05,
                6,
                LocalizedStrings.GetString(7060),
                string.Empty,
                270,
                1000,
                extendedCost10,
                platesDistances,
                254,
                0,
                18.5,
                dampers16,
                110);
            model16.SetCoefficientB(coefficientB16);
            model16.SetCoefficientC(coefficientC16);
            model16.SetCoefficientD(coefficientD16);
            model16.SetCoefficientE(coefficientE16);
            model16.SetCoefficientA(1.922);
            model16.IsHexa = true;

            // Six-way variant of model07 and the last model without CanBeEquippedDampers in this
            // catalog.
            CounterflowModel model17 = new CounterflowModel(
                guid17,
                model07,
                6,
                LocalizedStrings.GetString(7060),
                string.Empty,
                372,
                1000,
                extendedCost10,
                platesDistances,
                254,
                0,
                18.5,
                dampers17,
                110);
            model17.SetCoefficientB(coefficientB17);
            model17.SetCoefficientC(coefficientC17);
            model17.SetCoefficientD(coefficientD17);
            model17.SetCoefficientE(coefficientE17);
            model17.SetCoefficientA(1.98);
            model17.IsHexa = true;

            // The first model that can take dampers. It uses integer 1, a name text shared by
            // models 18 to 30, the stand-alone cost05 rather than an extended cost, the 248, 22, 8
            // group of its base, and the seven-record dampers18.
            CounterflowModel model18 = new CounterflowModel(
                guid18,
                model05,
                1,
                LocalizedStrings.GetString(7124),
                string.Empty,
                45,
                1000,
                cost05,
                platesDistances,
                248,
                22,
                8,
                dampers18,
                110);
            model18.SetCoefficientD(coefficientD05);
            model18.SetCoefficientE(coefficientE05);
            model18.SetCoefficientB(coefficientB18);
            model18.SetCoefficientC(coefficientC18);
            model18.SetCoefficientA(1.2276);
            // CanBeEquippedDampers is set for every model from 18 to 30 and for none before. These
            // are also the only models whose damper sets contain positioned L, R and MB records.
            model18.CanBeEquippedDampers = true;
            model18.CanBeEquippedPlasticStripHandle = true;

            // Damper-capable counterpart of model06. It takes model06's cost06, 55 and A.
            CounterflowModel model19 = new CounterflowModel(
                guid19,
                model06,
                1,
                LocalizedStrings.GetString(7124),
                string.Empty,
                55,
                1000,
                cost06,
                platesDistances,
                248,
                22,
                8,
                dampers19,
                110);
            model19.SetCoefficientD(coefficientD06);
            model19.SetCoefficientE(coefficientE06);
            model19.SetCoefficientB(coefficientB19);
            model19.SetCoefficientC(coefficientC19);
            model19.SetCoefficientA(1.3276);
            model19.CanBeEquippedDampers = true;
            model19.CanBeEquippedPlasticStripHandle = true;

            // The last integer-1 variant. It uses cost07 and dampers20, which is built from the
            // index 07 rows.
            CounterflowModel model20 = new CounterflowModel(
                guid20,
                model07,
                1,
                LocalizedStrings.GetString(7124),
                string.Empty,
                62,
                1000,
                cost07,
                platesDistances,
                248,
                22,
                8,
                dampers20,
                110);
            model20.SetCoefficientD(coefficientD07);
            model20.SetCoefficientE(coefficientD07);
            model20.SetCoefficientB(coefficientB20);
            model20.SetCoefficientC(coefficientC20);
            model20.SetCoefficientA(1.43117);
            model20.CanBeEquippedDampers = true;
            model20.CanBeEquippedPlasticStripHandle = true;

            // Combines IsKombi with CanBeEquippedDampers. It reuses model08's D, E, B and A, but
            // its third number is 80 rather than 35 and its cost is extendedCost10 rather than
            // extendedCost08.
            CounterflowModel model21 = new CounterflowModel(
                guid21,
                model04,
                2,
                LocalizedStrings.GetString(7124),
                string.Empty,
                80,
                1000,
                extendedCost10,
                platesDistances,
                254,
                30,
                8,
                dampers21,
                110);
            model21.SetCoefficientD(coefficientD08);
            model21.SetCoefficientE(coefficientE08);
            model21.SetCoefficientB(coefficientB21);
            model21.SetCoefficientC(coefficientC21);
            model21.SetCoefficientA(1.102);
            model21.IsKombi = true;
            model21.CanBeEquippedDampers = true;

            // Damper-capable two-way variant of model05. Its coefficients match model09's through
            // D09, E09 and the B22 alias.
            CounterflowModel model22 = new CounterflowModel(
                guid22,
                model05,
                2,
                LocalizedStrings.GetString(7124),
                string.Empty,
                95,
                1000,
                extendedCost10,
                platesDistances,
                254,
                30,
                8,
                dampers22,
                110);
            model22.SetCoefficientD(coefficientD09);
            model22.SetCoefficientE(coefficientE09);
            model22.SetCoefficientB(coefficientB22);
            model22.SetCoefficientC(coefficientC22);
            model22.SetCoefficientA(1.2276);
            model22.IsKombi = true;
            model22.CanBeEquippedDampers = true;

            // Damper-capable two-way variant of model06, mirroring model10's coefficients.
            CounterflowModel model23 = new CounterflowModel(
                guid23,
                model06,
                2,
                LocalizedStrings.GetString(7124),
                string.Empty,
                110,
                1000,
                extendedCost10,
                platesDistances,
                254,
                30,
                8,
                dampers23,
                110);
            model23.SetCoefficientD(coefficientD10);
            model23.SetCoefficientE(coefficientE10);
            model23.SetCoefficientB(coefficientB23);
            model23.SetCoefficientC(coefficientC23);
            model23.SetCoefficientA(1.3276);
            model23.IsKombi = true;
            model23.CanBeEquippedDampers = true;

            // Damper-capable two-way variant of model07. It uses 124 as its third number and D11's
            // 5.7, the largest D in the catalog.
            CounterflowModel model24 = new CounterflowModel(
                guid24,
                model07,
                2,
                LocalizedStrings.GetString(7124),
                string.Empty,
                124,
                1000,
                extendedCost10,
                platesDistances,
                254,
                30,
                8,
                dampers24,
                110);
            model24.SetCoefficientD(coefficientD11);
            model24.SetCoefficientE(coefficientE11);
            model24.SetCoefficientB(coefficientB24);
            model24.SetCoefficientC(coefficientC24);
            model24.SetCoefficientA(1.43117);
            model24.IsKombi = true;
            model24.CanBeEquippedDampers = true;

            // Four-way with dampers. Its D12, E12, B25 (equal to B12) and A of 1.68 make its
            // coefficients identical to model12's.
            CounterflowModel model25 = new CounterflowModel(
                guid25,
                model04,
                4,
                LocalizedStrings.GetString(7124),
                string.Empty,
                140,
                1000,
                extendedCost10,
                platesDistances,
                254,
                30,
                8,
                dampers25,
                110);
            model25.SetCoefficientD(coefficientD12);
            model25.SetCoefficientE(coefficientE12);
            model25.SetCoefficientB(coefficientB25);
            model25.SetCoefficientC(coefficientC25);
            model25.SetCoefficientA(1.68);
            model25.IsQuarto = true;
            model25.CanBeEquippedDampers = true;

            // Four-way variant of model05 with dampers; its coefficients mirror model13's.
            CounterflowModel model26 = new CounterflowModel(
                guid26,
                model05,
                4,
                LocalizedStrings.GetString(7124),
                string.Empty,
                180,
                1000,
                extendedCost10,
                platesDistances,
                254,
                30,
                8,
                dampers26,
                110);
            model26.SetCoefficientD(coefficientD13);
            model26.SetCoefficientE(coefficientE13);
            model26.SetCoefficientB(coefficientB26);
            model26.SetCoefficientC(coefficientC26);
            model26.SetCoefficientA(1.6625);
            model26.IsQuarto = true;
            model26.CanBeEquippedDampers = true;

            // Four-way variant of model06 with dampers; its coefficients mirror model14's.
            CounterflowModel model27 = new CounterflowModel(
                guid27,
                model06,
                4,
                LocalizedStrings.GetString(7124),
                string.Empty,
                220,
                1000,
                extendedCost10,
                platesDistances,
                254,
                30,
                8,
                dampers27,
                110);
            model27.SetCoefficientD(coefficientD14);
            model27.SetCoefficientE(coefficientE14);
            model27.SetCoefficientB(coefficientB27);
            model27.SetCoefficientC(coefficientC27);
            model27.SetCoefficientA(1.862);
            model27.IsQuarto = true;
            model27.CanBeEquippedDampers = true;

            // Passes 254, 0 and 18.5 like model15. Its B comes from the literal coefficientB28
            // (1.02), not from an alias.
            CounterflowModel model28 = new CounterflowModel(
                guid28,
                model07,
                4,
                LocalizedStrings.GetString(7124),
                string.Empty,
                248,
                1000,
                extendedCost10,
                platesDistances,
                254,
                0,
                18.5,
                dampers28,
                110);
            model28.SetCoefficientD(coefficientD15);
            model28.SetCoefficientE(coefficientE15);
            model28.SetCoefficientB(coefficientB28);
            model28.SetCoefficientC(coefficientC28);
            model28.SetCoefficientA(1.88);
            model28.IsQuarto = true;
            model28.CanBeEquippedDampers = true;

            // Six-way variant with dampers; its numbers and coefficients mirror model16's.
            CounterflowModel model29 = new CounterflowModel(
                guid29,
                model05,
                6,
                LocalizedStrings.GetString(7124),
                string.Empty,
                270,
                1000,
                extendedCost10,
                platesDistances,
                254,
                0,
                18.5,
                dampers29,
                110);
            model29.SetCoefficientD(coefficientD16);
            model29.SetCoefficientE(coefficientE16);
            model29.SetCoefficientB(coefficientB29);
            model29.SetCoefficientC(coefficientC29);
            model29.SetCoefficientA(1.922);
            model29.IsHexa = true;
            model29.CanBeEquippedDampers = true;

            // The final entry. It mirrors model17 and owns dampers30, built from the largest
            // dimension rows.
            CounterflowModel model30 = new CounterflowModel(
                guid30,
                model07,
                6,
                LocalizedStrings.GetString(7124),
                string.Empty,
                372,
                1000,
                extendedCost10,
                platesDistances,
                254,
                0,
                18.5,
                dampers30,
                110);
            model30.SetCoefficientD(coefficientD17);
            model30.SetCoefficientE(coefficientE17);
            model30.SetCoefficientB(coefficientB30);
            model30.SetCoefficientC(coefficientC30);
            model30.SetCoefficientA(1.98);
            model30.IsHexa = true;
            model30.CanBeEquippedDampers = true;

            // The add order fixes the order seen through Models and GetModels. Every add must come
            // before the two calls below, because they only see what the list holds at that
            // moment.
            models.Add(model01);
            models.Add(model02);
            models.Add(model03);
            models.Add(model04);
            models.Add(model05);
            models.Add(model06);
            models.Add(model07);
            models.Add(model08);
            models.Add(model09);
            models.Add(model10);
            models.Add(model11);
            models.Add(model12);
            models.Add(model13);
            models.Add(model14);
            models.Add(model15);
            models.Add(model16);
            models.Add(model17);
            models.Add(model18);
            models.Add(model19);
            models.Add(model20);
            models.Add(model21);
            models.Add(model22);
            models.Add(model23);
            models.Add(model24);
            models.Add(model25);
            models.Add(model26);
            models.Add(model27);
            models.Add(model28);
            models.Add(model29);
            models.Add(model30);

            // Runs before synchronization, so an empty list or a repeated Guid stops construction
            // before any damper details are rewritten.
            ValidateModels();
            // Runs once, after every damper set exists. Later changes to a NONE record's details
            // are not copied to the other records.
            SyncDamperDimensions();
        }
        /// <summary>
        /// Throws when the list is empty. Building a Guid-keyed dictionary also makes
        /// Enumerable.ToDictionary throw ArgumentException if two models share a Guid.
        /// </summary>
        private void ValidateModels()
        {
            if (models.Count.Equals(0))
            {
                // Throws a plain System.Exception, so callers can only catch it as that base type.
                // Its message text comes from LocalizedStrings.
                throw new Exception(
                    LocalizedStrings.GetString(7138));
            }

            // Only the act of building this dictionary matters. A duplicate key throws during
            // construction, and the dictionary is not kept afterward.
            Dictionary<Guid, string> namesByGuid = models.ToDictionary(
                m => m.Guid, m => m.Name);
        }
        /// <summary>
        /// For each model with a damper set, it takes the first record positioned NONE and copies
        /// that record's diagonal and inner width into every record with another position. Models
        /// 01 to 07 are skipped when their set is null. The one-record sets of models 08 to 17 come
        /// out unchanged.
        /// </summary>
        private void SyncDamperDimensions()
        {
            // Returns early when the list is null or empty, leaving nothing to update.
            if (models == null || models.Count.Equals(0))
            {
                return;
            }

            foreach (var model in models)
            {
                // The damper set is read directly from the model's dampersConfiguration; a null
                // set is skipped.
                DamperCollection dampers = model.dampersConfiguration;
                if (dampers != null)
                {
                    // FirstOrDefault returns the first record whose position equals NONE, or null
                    // when no record has that position. If several NONE records existed, only the
                    // first would supply values.
                    var noneShaft = dampers.GetDampers().FirstOrDefault(
                        el => el.GetShaftPosition().Equals(
                            DamperShaftPosition.NONE));
                    // A set without a NONE record is left exactly as it was built.
                    if (noneShaft != null)
                    {
                        // Where is deferred, so the filter runs while the loop below enumerates.
                        // It selects every record that is not NONE, including all six L, R and MB
                        // records in a seven-record set.
                        IEnumerable<DamperShaftRecord> shaftRecords = dampers.GetDampers()
                            .Where(el => !el.GetShaftPosition().Equals(
                                DamperShaftPosition.NONE));

                        // Every selected record receives the same two values, so the order in
                        // which GetDampers yields them does not change the result.
                        foreach (var damper in shaftRecords)
                        {
                            // Replaces the diagonal that came from the side, middle or alternative
                            // row with the NONE record's value.
                            damper.GetDetails().SetDiagonal(
                                noneShaft.GetDetails().GetDiagonal());
                            // Inner width is copied as well. No other property of the details is
                            // touched here, so the other numbers of each row keep their own
                            // values.
                            damper.GetDetails().SetInnerWidth(
                                noneShaft.GetDetails().GetInnerWidth());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns a CounterflowModel[] typed as an ICounterflowModel[] through array covariance.
        /// Storing a different ICounterflowModel implementation into the returned array throws
        /// ArrayTypeMismatchException. Each read allocates a new array.
        /// </summary>
        public NORLELIN.Abstracts.Entities.ICounterflowModel[] Models
        {
            get
            {
                // Delegates to GetModels, so both entry points share a single copying path.
                return this.GetModels();
            }
        }
        /// <summary>
        /// Returns the catalog as concrete CounterflowModel objects for internal callers.
        /// Reordering or replacing entries in the returned array does not affect the catalog.
        /// </summary>
        internal CounterflowModel[] GetModels()
        {
            // ToArray copies the references into a new array of length 30, with model01 at index 0
            // and model30 at index 29. The model objects themselves are shared, so changes made to
            // them are seen by every later caller.
            return models.ToArray();
        }
    }
}
