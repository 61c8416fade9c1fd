# pw.x input template: PBE + D3 dispersion, variable-cell relaxation, insulators (fixed occupations).
# Lines starting with '#' are left out of the input. pseudo_dir, outdir and prefix follow &CONTROL,
# ibrav, nat and ntyp follow &SYSTEM; species, positions, cell and k-points replace their marker lines.
&CONTROL
  calculation = 'vc-relax'
  nstep = 50
/
&SYSTEM
  ecutwfc = 30
  ecutrho = 240
  vdw_corr = 'grimme-d3'
/
&ELECTRONS
/
&IONS
/
&CELL
/
ATOMIC_SPECIES pbe kjpaw
ATOMIC_POSITIONS
CELL_PARAMETERS
kpoint_spacing 0.3
