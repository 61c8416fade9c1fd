# CASTEP input template: PBE + TS dispersion, variable-cell geometry optimisation, insulators.
# The .cell part lies between the CELL START and CELL END lines, the .param part between PARAM START and PARAM END.
#.CELL START
%BLOCK LATTICE_CART
%BLOCK POSITIONS_FRAC
%BLOCK SYMMETRY_OPS
kpoints_mp_spacing 0.07
#.CELL END
#.PARAM START
task : GeometryOptimization
xc_functional : PBE
sedc_apply : true
sedc_scheme : TS
cut_off_energy : 600
geom_max_iter : 100
write_cell_structure : true
#.PARAM END
