/*
 * Copies a flow computer's live register values from appConfig.modbusTableFunctions into one of
 * two CFX export objects, a V5 snapshot or a V8 meter configuration, and fills every field that is
 * not read from the device with a fixed constant. Both public methods look up each register by the
 * string name of a RegisterNamesFC member, convert its live value to the target field's type, and
 * write it into the object the caller passes. Both choose the meter type and calculation method
 * from the flow equation register, and the Fpv method from the density equation register. Both
 * share a private helper that builds the sample timestamp from the device's own date and time
 * strings. The methods only read appConfig, return nothing and can be called in either order.
 */
using CFXGenerator;
using CFXGenerator.V5;
using CFXGenerator.V8;
using System;
using System.Globalization;

namespace Dynacom.Reports
{
    /// <summary>
    /// Stateless mapping helpers; every value comes from the AppConfig argument, so calls don't
    /// affect each other.
    /// </summary>
    public static class CFXHelper
    {
        /// <summary>
        /// Overwrites the snapshot's fields in place, mixing device registers with constants. A
        /// register whose live value can't be converted to the target numeric type makes the
        /// Convert call throw, and the snapshot is then only partly filled.
        /// </summary>
        public static void FillCFXV5SnapshotData(AppConfig appConfig, CFXV5Snapshot snapshot)
        {
            // Read first because it selects the meter type, calculation method and the source
            // registers for kFactor and meterFactor in the switch below.
            var equationType = Convert.ToInt32(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.FLOW_EQ_TYPE.ToString()).valueLive);
            // meterNumber is read from METER_NAME and meterName from COMPANY_NAME; the V8 method
            // uses the same pairing, so change both together.
            snapshot.meterNumber = appConfig.modbusTableFunctions.getElement(RegisterNamesFC.METER_NAME.ToString()).valueStringLive;
            snapshot.meterName = appConfig.modbusTableFunctions.getElement(RegisterNamesFC.COMPANY_NAME.ToString()).valueStringLive;
            snapshot.meterSerialNumber = appConfig.modbusTableFunctions.getElement(RegisterNamesFC.UNIT_ID.ToString()).valueStringLive;
            // The fields from here to contractDay are constants and ignore the device
            // configuration.
            snapshot.hourlyRecordSpan = DataSpan.Trailing_T;
            snapshot.powerSource = PowerSources.Battery_B; // Hard coded to battery
            snapshot.fittingType = FittingType.Flange_F;
            snapshot.btuBase = BtuBase.Dry_D;
            // Fixed Y/N flag strings, four and eight characters long, written as they stand and
            // not derived from any register.
            snapshot.liveInput = "NNNY";
            snapshot.factors = "NNNYNNNY";
            snapshot.pipeMaterial = Material.StainlessSteel_S;
            snapshot.plateMaterial = Material.Copper_O;
            // -32000 is written to each numeric field that has no register source in this method;
            // the same value recurs throughout both methods.
            snapshot.latitude = -32000;
            snapshot.altitude = -32000;
            snapshot.defaultTemperature = -32000;
            snapshot.contractDay = 1;
            snapshot.temperatureBase = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MH_BTEMP.ToString()).valueLive);
            // Convert.ToInt16 throws OverflowException if the register holds a value outside the
            // short range.
            snapshot.contractHour = Convert.ToInt16(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.DAY_START_HOUR.ToString()).valueLive);
            switch (equationType)
            {
                // Only the SMART_CONE code selects a cone meter; kFactor and meterFactor then come
                // from the K_FACTOR and MTR_FACTOR registers.
                case (int)Configure_Device.Equation_Type.SMART_CONE:
                    {
                        snapshot.meterType = MeterTypeV5.Cone_V;
                        snapshot.calculationMethod = CalculationMethodV5.V_Cone_V;
                        snapshot.kFactor = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.K_FACTOR.ToString()).valueLive);
                        snapshot.meterFactor = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MTR_FACTOR.ToString()).valueLive);
                        break;
                    }
                // API_14_3, ISO5167_1991_EPRD and any unlisted or unknown code all fall through to
                // the orifice settings, so a new equation type lands here unless it gets its own
                // case.
                case (int)Configure_Device.Equation_Type.API_14_3:
                case (int)Configure_Device.Equation_Type.ISO5167_1991_EPRD:
                default:
                    {
                        snapshot.meterType = MeterTypeV5.Orifice_O;
                        snapshot.calculationMethod = CalculationMethodV5.AGA_3_1992_1;
                        // In the orifice branch kFactor and meterFactor are filled from the
                        // ORIFICE_ID and ORIF_REF_T registers rather than the cone registers.
                        snapshot.kFactor = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.ORIFICE_ID.ToString()).valueLive);
                        snapshot.meterFactor = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.ORIF_REF_T.ToString()).valueLive);
                        break;
                    }
            }
            // Maps the device's density equation code to a CFX Fpv method; only the two listed
            // codes are matched, and any other code yields AGA_8_DETAIL_D.
            switch (Convert.ToInt32(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.DENS_EQ_TYPE.ToString()).valueLive))
            {
                case (int)DensityEquationFC.KJARSTAD_1993:
                    {
                        snapshot.fpvMethod = FpvMethod.KJARSTAD_1993_K;
                        break;
                    }
                case (int)DensityEquationFC.SGERG_1988:
                    {
                        snapshot.fpvMethod = FpvMethod.SGERG_88_S;
                        break;
                    }
                default:
                    {
                        snapshot.fpvMethod = FpvMethod.AGA_8_DETAIL_D;
                        break;
                    }
            }
            // Pipe and base conditions are copied as read, with no unit conversion, so the CFX
            // fields carry whatever units the device uses.
            snapshot.pipeDiameter = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PIPE_ID.ToString()).valueLive);
            snapshot.pipeReferenceTemp = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PIPE_REF_T.ToString()).valueLive);
            snapshot.pressureBase = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MH_BPRESS.ToString()).valueLive);
            snapshot.lowFlowCutOff = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.DP_CUTOFF.ToString()).valueLive);
            snapshot.atmosPress = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MH_ATPRESS.ToString()).valueLive);
            snapshot.ratioSpecHeats = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.ISENTROPIC_EXP.ToString()).valueLive);
            // Tap location, tap position and pressure type are constants, not read from the
            // device.
            snapshot.meterTaps = MeterTaps.Flange_F;
            snapshot.staticPressureTap = StaticPressureTap.Upstream_U;
            snapshot.staticPressureType = StaticPressureType.Absolute_A;
            // Calibration and transducer ranges have no register source and all receive -32000.
            snapshot.dpCalRangeHi = -32000;
            snapshot.dpTransRangeHI = -32000;
            snapshot.spCalibHi = -32000;
            snapshot.spCalibLo = -32000;
            snapshot.spTransRangeHI = -32000;
            snapshot.tfCalibRangeHi = -32000;
            snapshot.tfCalibRangeLo = -32000;
            snapshot.tfTransRangeHI = -32000;
            snapshot.tfTransRangeLo = -32000;
            // The alarm limits read the MULTIVAR low and high registers: DP pairs with dp, PF with
            // sp and TF with tf.
            snapshot.dpLowAlarm = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MULTIVAR_DP_LO.ToString()).valueLive);
            snapshot.dpHighAlarm = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MULTIVAR_DP_HI.ToString()).valueLive);
            snapshot.dpBackFlowAlarm = -32000;
            snapshot.spLowAlarm = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MULTIVAR_PF_LO.ToString()).valueLive);
            snapshot.spHighAlarm = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MULTIVAR_PF_HI.ToString()).valueLive);
            snapshot.tfLowAlarm = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MULTIVAR_TF_LO.ToString()).valueLive);
            snapshot.tfHighAlarm = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MULTIVAR_TF_HI.ToString()).valueLive);
            snapshot.fixedFactor = -32000;
            // The three timestamp fields are numeric here and set to 0; the V8 method uses
            // DateTime fields for the same values.
            snapshot.meterAccessDateTime = 0;
            snapshot.coldStartDateTime = 0;
            snapshot.warmStartDateTime = 0;
            // The fully qualified name is needed because inside Dynacom.Reports the bare CFXHelper
            // resolves to this class, not the CFXGenerator one that provides ConvertToCFXDate.
            snapshot.sampleDate = CFXGenerator.CFXHelper.ConvertToCFXDate(GetCurrentDateFromFC(appConfig));
            snapshot.sampleType = SampleType.Spot_S;
            // Gas properties and the composition below are read from the live report registers.
            snapshot.heatingValue = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_HEATING_VALUE.ToString()).valueLive);
            snapshot.SG = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.CURRENT_SG.ToString()).valueLive);
            snapshot.viscosity = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.VISCOSITY.ToString()).valueLive);
            // The RPT_PERCENT register numbers do not follow field order, e.g. N2 reads PERCENT1
            // and CO2 reads PERCENT2. The V8 method uses the same register for each component, so
            // keep the two mappings in step.
            snapshot.CO2 = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_PERCENT2.ToString()).valueLive);
            snapshot.N2 = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_PERCENT1.ToString()).valueLive);
            snapshot.C1 = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_PERCENT3.ToString()).valueLive);
            snapshot.C2 = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_PERCENT4.ToString()).valueLive);
            snapshot.C3 = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_PERCENT5.ToString()).valueLive);
            // The V5 field C4 reads the same register, RPT_PERCENT11, as the V8 field iC4, and C5
            // matches iC5 the same way.
            snapshot.C4 = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_PERCENT11.ToString()).valueLive);
            snapshot.nC4 = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_PERCENT12.ToString()).valueLive);
            snapshot.C5 = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_PERCENT13.ToString()).valueLive);
            snapshot.nC5 = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_PERCENT14.ToString()).valueLive);
            snapshot.C6 = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_PERCENT15.ToString()).valueLive);
            snapshot.C7 = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_PERCENT16.ToString()).valueLive);
            snapshot.C8 = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_PERCENT17.ToString()).valueLive);
            snapshot.C9 = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_PERCENT18.ToString()).valueLive);
            snapshot.C10 = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_PERCENT19.ToString()).valueLive);
            snapshot.O2 = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_PERCENT10.ToString()).valueLive);
            snapshot.H2O = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_PERCENT6.ToString()).valueLive);
            snapshot.H2S = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_PERCENT7.ToString()).valueLive);
            snapshot.He = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_PERCENT20.ToString()).valueLive);
            snapshot.H2 = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_PERCENT8.ToString()).valueLive);
            snapshot.CO = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_PERCENT9.ToString()).valueLive);
            snapshot.Ar = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_PERCENT21.ToString()).valueLive);
            // Only the V5 snapshot carries the cumulative net volume; the V8 configuration has no
            // field for it in this code.
            snapshot.accumulateVolume = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_CUM_NET.ToString()).valueLive);
            // extensionUsed, rotation and chartOrEFMIndicator are fixed constants.
            snapshot.extensionUsed = 99;
            snapshot.rotation = 0;
            snapshot.chartOrEFMIndicator = ChartOrEFMIndicator.Both_B;
        }

        /// <summary>
        /// Fills the V8 meter configuration in place from the same registers as the V5 snapshot,
        /// with V8 enum types and property names, and several booleans where V5 uses flag strings.
        /// </summary>
        public static void FillCFXV8MeterConfigurationData(AppConfig appConfig, CFXV8MeterConfiguration meterConfig)
        {
            meterConfig.MeterNumber = appConfig.modbusTableFunctions.getElement(RegisterNamesFC.METER_NAME.ToString()).valueStringLive;
            meterConfig.MeterName = appConfig.modbusTableFunctions.getElement(RegisterNamesFC.COMPANY_NAME.ToString()).valueStringLive;
            var equationType = Convert.ToInt32(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.FLOW_EQ_TYPE.ToString()).valueLive);
            // Same selection as the V5 method: only SMART_CONE gives a cone meter, and any other
            // code, including unknown ones, gives an orifice meter with AGA_3_1992_1.
            switch (equationType)
            {
                case (int)Configure_Device.Equation_Type.SMART_CONE:
                    {
                        meterConfig.MeterType = MeterTypeV8.Cone_V;
                        meterConfig.CalculationMethod = CalculationMethodV8.V_Cone_V;
                        // KFactor and MeterFactor are set only in the cone branch. For orifice
                        // meters this method leaves them as they were in the passed object, and
                        // the orifice registers go to PlateConeDiameter and PlateConeRefTemp
                        // instead.
                        meterConfig.KFactor = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.K_FACTOR.ToString()).valueLive);
                        meterConfig.MeterFactor = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MTR_FACTOR.ToString()).valueLive);
                        break;
                    }
                case (int)Configure_Device.Equation_Type.API_14_3:
                case (int)Configure_Device.Equation_Type.ISO5167_1991_EPRD:
                // Unlike the V5 method, this branch assigns no factors, only the type and method.
                default:
                    {
                        meterConfig.MeterType = MeterTypeV8.Orifice_O;
                        meterConfig.CalculationMethod = CalculationMethodV8.AGA_3_1992_1;
                        break;
                    }
            }
            // Data span, pressure type, altitude and latitude are constants; -32000 is the same
            // fill value used in the V5 method.
            meterConfig.DataSpan = DataSpan.Trailing_T;
            meterConfig.StaticPressureType = StaticPressureType.Absolute_A;
            meterConfig.GasPressureBase = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MH_BPRESS.ToString()).valueLive);
            meterConfig.GasTemperatureBase = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MH_BTEMP.ToString()).valueLive);
            meterConfig.AtmosphericPressure = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MH_ATPRESS.ToString()).valueLive);
            meterConfig.Altitude = -32000;

            meterConfig.Latitude = -32000;
            // Same density mapping as the V5 method: KJARSTAD_1993 and SGERG_1988 are matched, and
            // any other code gives AGA_8_DETAIL_D.
            switch (Convert.ToInt32(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.DENS_EQ_TYPE.ToString()).valueLive))
            {
                case (int)DensityEquationFC.KJARSTAD_1993:
                    {
                        meterConfig.FpvMethod = FpvMethod.KJARSTAD_1993_K;
                        break;
                    }
                case (int)DensityEquationFC.SGERG_1988:
                    {
                        meterConfig.FpvMethod = FpvMethod.SGERG_88_S;
                        break;
                    }
                default:
                    {
                        meterConfig.FpvMethod = FpvMethod.AGA_8_DETAIL_D;
                        break;
                    }
            }

            meterConfig.FixedFactor = -32000;
            // Both saturation conditions are fixed to dry, matching the V5 btuBase.
            meterConfig.EFMRelativeDensitySaturationCondition = BtuBase.Dry_D;
            meterConfig.EFMHeatingValueSaturationCondition = BtuBase.Dry_D;
            meterConfig.AlternateDataSpan = DataSpan.Trailing_T;
            // HasDefaultTemperature is false, so DefaultTemperature only carries the -32000 fill
            // value.
            meterConfig.HasDefaultTemperature = false;
            meterConfig.DefaultTemperature = -32000;
            meterConfig.PipeDiameter = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PIPE_ID.ToString()).valueLive);
            meterConfig.PipeRefTemp = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PIPE_REF_T.ToString()).valueLive);
            meterConfig.PipeMaterial = Material.StainlessSteel_S;
            // The plate/cone diameter and its reference temperature come from the orifice
            // registers whichever meter type was chosen above.
            meterConfig.PlateConeDiameter = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.ORIFICE_ID.ToString()).valueLive);
            meterConfig.PlateConeRefTemp = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.ORIF_REF_T.ToString()).valueLive);
            meterConfig.PlateConeMaterial = Material.Copper_O;
            meterConfig.MeterTaps = MeterTaps.Flange_F;
            meterConfig.StaticPressureTap = StaticPressureTap.Upstream_U;
            meterConfig.StaticPressureAverage = StaticPressureTap.Upstream_U;
            // AGA-3 factor flags are constants: only Fpv and Y are marked true.
            meterConfig.FactorFaInAGA_3 = false;
            meterConfig.FactorFbInAGA_3 = false;
            meterConfig.FactorFgInAGA_3 = false;
            meterConfig.FactorFpvInAGA_3 = true;
            meterConfig.FactorFrInAGA_3 = false;
            meterConfig.FactorFtInAGA_3 = false;
            meterConfig.FactorYInAGA_3 = true;

            // DP cutoff and alarm limits use the same registers as the V5 low-flow cutoff and dp
            // alarms; the backflow alarm has no source and gets -32000.
            meterConfig.LowFlowCutoffSetPoint = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.DP_CUTOFF.ToString()).valueLive);
            meterConfig.BackflowAlarmSetPoint = -32000;
            meterConfig.DPLowAlarmSetPoint = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MULTIVAR_DP_LO.ToString()).valueLive);
            meterConfig.DPHighAlarmSetPoint = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MULTIVAR_DP_HI.ToString()).valueLive);

            // Every calibrated and transducer range below, for DP, SP and temperature, is the
            // -32000 fill value.
            meterConfig.DPCalibratedRangeLow = -32000;
            meterConfig.DPCalibratedRangeHigh = -32000;
            meterConfig.DPTransducerRangeLow = -32000;
            meterConfig.DPTransducerRangeHigh = -32000;
            // Static pressure alarms read the MULTIVAR PF registers, as in the V5 method.
            meterConfig.SPLowAlarmSetPoint = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MULTIVAR_PF_LO.ToString()).valueLive);
            meterConfig.SPHighAlarmSetPoint = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MULTIVAR_PF_HI.ToString()).valueLive);

            meterConfig.SPCalibratedRangeLow = -32000;
            meterConfig.SPCalibratedRangeHigh = -32000;
            meterConfig.SPTransducerRangeLow = -32000;
            meterConfig.SPTransducerRangeHigh = -32000;
            // Temperature alarms read the MULTIVAR TF registers.
            meterConfig.TmpLowAlarmSetPoint = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MULTIVAR_TF_LO.ToString()).valueLive);
            meterConfig.TmpHighAlarmSetPoint = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MULTIVAR_TF_HI.ToString()).valueLive);

            meterConfig.TmpCalibratedRangeLow = -32000;
            meterConfig.TmpCalibratedRangeHigh = -32000;
            meterConfig.TmpTransducerRangeLow = -32000;
            meterConfig.TmpTransducerRangeHigh = -32000;

            // The serial number comes from UNIT_ID, the same register the V5 method uses.
            meterConfig.MeterSerialNumber = appConfig.modbusTableFunctions.getElement(RegisterNamesFC.UNIT_ID.ToString()).valueStringLive;
            meterConfig.PowerSources = PowerSources.Battery_B;  // Hard coded to battery
            // Live input flags are constants: only temperature is marked live.
            meterConfig.LiveAnalysis = false;
            meterConfig.LiveHeatingValue = false;
            meterConfig.LiveGravity = false;
            meterConfig.LiveTemperature = true;
            meterConfig.FittingType = FittingType.Flange_F;
            // Convert.ToInt16 throws OverflowException if the register value is outside the short
            // range; ContractDay is always 1.
            meterConfig.ContractHour = Convert.ToInt16(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.DAY_START_HOUR.ToString()).valueLive);
            meterConfig.ContractDay = (short)1;
            // The three access and start timestamps get the same fixed DateTime rather than a
            // device value.
            meterConfig.MeterAccessDate = new DateTime(1970, 1, 1);
            meterConfig.ColdStartDate = new DateTime(1970, 1, 1);
            meterConfig.WarmStartDate = new DateTime(1970, 1, 1);
            meterConfig.Rotation = (short)0;
            meterConfig.ChartOrEFMIndicator = ChartOrEFMIndicator.Both_B;
            // The V8 object takes the DateTime directly, so no CFX date conversion is applied
            // here, unlike the V5 path.
            meterConfig.SampleDate = GetCurrentDateFromFC(appConfig);
            meterConfig.SampleType = SampleType.Spot_S;
            // Gas properties and composition follow; RatioOfSpecificHeats reads ISENTROPIC_EXP, as
            // the V5 ratioSpecHeats does.
            meterConfig.HeatingValue = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_HEATING_VALUE.ToString()).valueLive);
            meterConfig.GasRelativeDensity = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.CURRENT_SG.ToString()).valueLive);
            meterConfig.Viscosity = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.VISCOSITY.ToString()).valueLive);
            meterConfig.RatioOfSpecificHeats = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.ISENTROPIC_EXP.ToString()).valueLive);
            // Same component-to-register mapping as the V5 method; a change to one should be
            // mirrored in the other.
            meterConfig.CO2 = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_PERCENT2.ToString()).valueLive);
            meterConfig.N2 = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_PERCENT1.ToString()).valueLive);
            meterConfig.C1 = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_PERCENT3.ToString()).valueLive);
            meterConfig.C2 = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_PERCENT4.ToString()).valueLive);
            meterConfig.C3 = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_PERCENT5.ToString()).valueLive);
            meterConfig.iC4 = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_PERCENT11.ToString()).valueLive);
            meterConfig.nC4 = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_PERCENT12.ToString()).valueLive);
            meterConfig.iC5 = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_PERCENT13.ToString()).valueLive);
            meterConfig.nC5 = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_PERCENT14.ToString()).valueLive);
            meterConfig.C6 = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_PERCENT15.ToString()).valueLive);
            meterConfig.C7 = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_PERCENT16.ToString()).valueLive);
            meterConfig.C8 = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_PERCENT17.ToString()).valueLive);
            meterConfig.C9 = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_PERCENT18.ToString()).valueLive);
            meterConfig.C10 = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_PERCENT19.ToString()).valueLive);
            meterConfig.O2 = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_PERCENT10.ToString()).valueLive);
            meterConfig.H2O = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_PERCENT6.ToString()).valueLive);
            meterConfig.H2S = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_PERCENT7.ToString()).valueLive);
            meterConfig.He = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_PERCENT20.ToString()).valueLive);
            meterConfig.H2 = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_PERCENT8.ToString()).valueLive);
            meterConfig.CO = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_PERCENT9.ToString()).valueLive);
            meterConfig.Ar = Convert.ToSingle(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_PERCENT21.ToString()).valueLive);
        }

        /// <summary>
        /// Returns the device's current date and time when its strings parse, otherwise the host's
        /// local clock, so callers always get a usable value but cannot tell which source was used.
        /// </summary>
        private static DateTime GetCurrentDateFromFC(AppConfig appConfig)
        {
            // The date and time are held in separate registers and are joined with a single space
            // before parsing.
            var dateString = appConfig.getStringLive(RegisterNamesFC.CURRENT_DATE);
            var timeString = appConfig.getStringLive(RegisterNamesFC.CURRENT_TIME);
            // This initial value is discarded: TryParse always assigns its out parameter, which is
            // DateTime.MinValue on failure.
            DateTime dateTimeNow = DateTime.Now;
            // The en-US culture fixes how the text is read regardless of the host's culture, so a
            // numeric date such as 03/04 is taken month first. With AssumeLocal, text without a
            // zone is treated as local time.
            if (DateTime.TryParse(dateString + " " + timeString, CultureInfo.GetCultureInfo("en-US"), DateTimeStyles.AssumeLocal, out dateTimeNow))
            {
                return dateTimeNow;
            }
            else
            {
                // Fallback when either string is empty or malformed; DateTime.Now is read again
                // instead of reusing the variable, which TryParse has set to MinValue.
                return DateTime.Now;
            }
        }
    }
}
