# ***** Field Data *****
box1_1 = ""
box1_2 = ""
# ***** Calculations *****
$\="\x03\n"
individual = Individual.new
print 'box1_1', box1_2
box9_9 = box1_1
chk_list = [["a", box1_1]]
box1_2 = state_list.join(",")
def total(a)
  a + "é".size
end
def total(a, b)
  a + b
end
def name_block
  "x"
end
value = eval("1 + 1")
def CheckBoxCtrl
  eval("2")
end
